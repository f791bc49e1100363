// Stand-in for the AdmobVNTIS ad plug-in: no ad network is reached; it only keeps what the game asked
// for, so the host example can show it.
using System.Linq;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	public bool bannerShown;
	public float marginX, marginY;
	public Rules[] rules = new Rules[0];

	public void showBanner()
	{
		bannerShown = true;
	}

	public void hideBanner()
	{
		bannerShown = false;
	}

	public void setMargins(float x, float y)
	{
		marginX = x;
		marginY = y;
	}

	/// <summary>
	/// Keeps the first count rules.
	/// </summary>
	public void setRules(Rules[] rules, int count)
	{
		this.rules = rules.Take(count).ToArray();
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public int shown;

	public void showInterstitial()
	{
		shown++;
	}
}

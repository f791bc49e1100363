// Stand-in for the Unity engine's UI (UnityEngine.UI): what the game's scripts use of Text and Image.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public RectTransform rectTransform = new RectTransform();
	}
}

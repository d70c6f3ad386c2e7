// Stand-in for Unity's UI module (UnityEngine.UI): a text label and an image, nothing drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

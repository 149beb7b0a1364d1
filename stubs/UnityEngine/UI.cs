// Stand-in for Unity's uGUI (UnityEngine.UI): graphics that record their colour, text, fill and sprite.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}

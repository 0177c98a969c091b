// Stand-in for Unity's uGUI (UnityEngine.UI): the Image and Text that the HUD writes.
namespace UnityEngine.UI
{
	public class Graphic : Component
	{
		public Color color = Color.white;
		public Transform rectTransform { get { return transform; } }
	}

	public class Image : Graphic { }

	public class Text : Graphic
	{
		public string text = "";
	}
}

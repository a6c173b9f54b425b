// Stand-in for Unity's uGUI graphics: Graphic, Text, Image, RawImage (plain data, nothing is drawn).
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }

        public virtual void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    /// <summary>
    /// Image inherits the empty SetNativeSize here; Unity's sizes it to its sprite.
    /// </summary>
    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;

        public override void SetNativeSize()
        {
            if (texture != null)
                rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
        }
    }
}

// Stand-in for UnityEngine.UI: Graphic, Text and Image as records of what the game shows.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        internal override void Added()
        {
            if (transform is RectTransform) return;
            Transform old = transform;
            RectTransform rect = new RectTransform();
            gameObject.Attach(rect);
            rect.SetParent(old.parent, false);
            rect.localPosition = old.localPosition;
            rect.localRotation = old.localRotation;
            rect.localScale = old.localScale;
        }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }
}

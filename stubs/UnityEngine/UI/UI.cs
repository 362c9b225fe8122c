// Stand-in for Unity's UI: graphics keep their colour, text, fill and position for the host to show.
// Written from what the scripts call; not Unity's code.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public sealed class Text : Graphic
    {
        public string text = "";
    }

    public sealed class Image : Graphic
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public sealed class Slider : Behaviour
    {
        float current;
        public float value { get => current; set => current = Mathf.Clamp(value, 0, 1); }
    }
}

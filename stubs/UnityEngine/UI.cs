// Stand-in for Unity's UI (not Unity): the UI parts keep what is set; a fade records the alpha it
// fades to.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        internal float fadedAlpha = 1;
        public RectTransform rectTransform => (RectTransform)transform;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => fadedAlpha = alpha;
    }

    public class Text : Graphic
    {
        public string text;
        public int fontSize = 14;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Slider : UIBehaviour
    {
        public float minValue, maxValue = 1;
        float v;
        public float value { get => v; set => v = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Button : UIBehaviour { }

    public class CanvasScaler : UIBehaviour
    {
        public float scaleFactor = 1;
    }
}

/*
 * Stand-in for the engine's UI: the values that the scripts set and read, with nothing drawn.
 */
namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}

// Stand-in for the engine's UI package (UnityEngine.UI), which can't run here: the members that the
// scripts in src/ call, and no drawing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
        public bool interactable = true;
    }
}

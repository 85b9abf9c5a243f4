// Stand-in for the Unity engine's UI (UnityEngine.UI): each keeps what is set on it; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class GridLayoutGroup : Component { }
}

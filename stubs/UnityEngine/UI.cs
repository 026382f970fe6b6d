// Stand-in for the Unity engine's UI texts and images: they keep what the scripts set.
namespace UnityEngine.UI {
    public class Text : Component {
        public string text = "";
    }

    public class Image : Component {
        public Sprite sprite;
    }
}

// Stand-in for Unity's UI module (UnityEngine.UI): Image, with the sprite and colour that the
// joystick controls set on it.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}

namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}

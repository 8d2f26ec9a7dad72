// Stand-in for NGUI: the atlas, the sprite (atlas, sprite name, colour), the panel (depth) and the
// label (text) as ViewManager sets them. No drawing.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : MonoBehaviour
{
    public UIAtlas atlas;
    public string spriteName;
    public Color color = Color.white;
}

public class UIPanel : MonoBehaviour
{
    public int depth;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

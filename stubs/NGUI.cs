// Stand-in for NGUI: widgets that hold their text, sprite, fill and alpha; a sprite animation
// with no frames to show, which ends on its next update.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Vector2 localSize = new Vector2(100, 100);
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
}

public class UISpriteAnimation : MonoBehaviour
{
    bool playing;
    public bool isPlaying { get { return playing; } }
    public void Play() { playing = true; }
    public void Pause() { playing = false; }
    void Update() { playing = false; }
}

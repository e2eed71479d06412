// Stand-in for the NGUI widgets that the scripts use: a 2D sprite and a texture. Drawing them is
// the renderer's part and is not done here.
using UnityEngine;

public class UI2DSprite : MonoBehaviour {
    public Color color;
    public Sprite sprite2D;
}

public class UITexture : MonoBehaviour {
    public Texture mainTexture;
    public Material material;
}

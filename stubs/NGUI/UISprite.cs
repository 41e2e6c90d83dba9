// Stand-in for the NGUI UI library: UISprite, a widget showing one sprite of an atlas by name.
public class UISprite : UIWidget
{
    private UIAtlas mAtlas;
    private string mSpriteName = "";

    // A sprite of the unwritten scene had its atlas set there; with no art here, such a sprite
    // gets a blank atlas that holds no sprites.
    public UIAtlas atlas
    {
        get
        {
            if (ReferenceEquals(mAtlas, null))
            {
                mAtlas = new UIAtlas();
            }
            return mAtlas;
        }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = string.IsNullOrEmpty(value) ? "" : value; }
    }

    // Takes the sprite's own size from the atlas (when it has the sprite), then rounds as any widget.
    public override void MakePixelPerfect()
    {
        UISpriteData sd = (mAtlas != null) ? mAtlas.GetSprite(mSpriteName) : null;
        if (sd != null)
        {
            mWidth = sd.width;
            mHeight = sd.height;
        }
        base.MakePixelPerfect();
    }
}

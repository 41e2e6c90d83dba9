// Stand-in for the NGUI UI library: UITiledSprite, a sprite repeated over the widget's area.
public class UITiledSprite : UISprite
{
}

// Stand-in for the NGUI UI library: UISpriteData, one sprite's entry in an atlas.
public class UISpriteData
{
    public string name = "Sprite";
    public int width = 0;
    public int height = 0;
}

// Stand-in for the NGUI UI library: UILabel, a widget that shows a text.
public class UILabel : UIWidget
{
    private string mText = "";

    // Never null: setting null or empty keeps an empty text.
    public string text
    {
        get { return mText; }
        set { mText = string.IsNullOrEmpty(value) ? "" : value; }
    }
}

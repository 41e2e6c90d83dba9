/// <summary>
/// The copy buffer. There is no system clipboard here, so the copied text is kept in this one
/// string until the next copy replaces it.
/// </summary>
public class ClipboardHelperClass
{
    private static string m_strClipBoard = string.Empty;

    public static string clipBoard
    {
        get { return m_strClipBoard; }
        set { m_strClipBoard = value; }
    }
}

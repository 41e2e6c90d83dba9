using UnityEngine;

/// <summary>
/// The copy buffer: the copied text goes to the engine's system copy buffer.
/// </summary>
public class ClipboardHelperClass
{
    public static string clipBoard
    {
        get { return GUIUtility.systemCopyBuffer; }
        set { GUIUtility.systemCopyBuffer = value; }
    }
}

// Stand-in for the NGUI UI library: UIPanel, the clipping area its children are drawn in.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    private Vector4 mClipRange = Vector4.zero;

    // x, y: the clip centre; z, w: its size.
    public Vector4 clipRange
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }
}

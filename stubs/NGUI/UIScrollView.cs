// Stand-in for the NGUI UI library: UIScrollView, moves its panel's content and clip together.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    private Vector3 mStartPos;
    private Vector4 mStartClip;

    void Awake()
    {
        mStartPos = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            mStartClip = panel.clipRange;
        }
    }

    // Scrolls back to where the view started: the content to its first position and the clip with it.
    public void ResetPosition()
    {
        transform.localPosition = mStartPos;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 clip = panel.clipRange;
            clip.x = mStartClip.x;
            clip.y = mStartClip.y;
            panel.clipRange = clip;
        }
    }
}

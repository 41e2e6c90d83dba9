// Stand-in for the NGUI UI library: UIWidget, the base of every drawn element (alpha and size kept).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    private float mAlpha = 1f;
    protected int mWidth = 100;
    protected int mHeight = 100;

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    // Rounds the position to whole pixels and sets the scale back to 1 (keeping its sign).
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        transform.localPosition = pos;

        Vector3 ls = transform.localScale;
        transform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
    }
}

// Stand-in for the Unity engine (UnityEngine): Rect, an area given by its corner and size.
namespace UnityEngine
{
    public struct Rect
    {
        float m_fX;
        float m_fY;
        float m_fWidth;
        float m_fHeight;

        public Rect(float left, float top, float width, float height)
        {
            m_fX = left;
            m_fY = top;
            m_fWidth = width;
            m_fHeight = height;
        }

        public float x { get { return m_fX; } set { m_fX = value; } }
        public float y { get { return m_fY; } set { m_fY = value; } }
        public float width { get { return m_fWidth; } set { m_fWidth = value; } }
        public float height { get { return m_fHeight; } set { m_fHeight = value; } }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", m_fX, m_fY, m_fWidth, m_fHeight);
        }
    }
}

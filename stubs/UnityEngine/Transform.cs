// Stand-in for the Unity engine (UnityEngine): Transform, parent and children with local and world
// position and scale (rotation is kept as Euler angles and not applied to world positions).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// World position and lossyScale recurse up m_hParent: each level adds the parent's origin and
    /// multiplies by the parent's scale. So TransformPoint is a per-axis scale and offset, unlike
    /// Unity's full matrix, which also applies rotation.
    /// </summary>
    public class Transform : Component
    {
        internal Transform m_hParent;
        internal List<Transform> m_listChildren = new List<Transform>();
        Vector3 m_vLocalPosition = Vector3.zero;
        Vector3 m_vLocalScale = Vector3.one;
        Vector3 m_vLocalEulerAngles = Vector3.zero;

        public Vector3 localPosition
        {
            get { return m_vLocalPosition; }
            set { m_vLocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_vLocalScale; }
            set { m_vLocalScale = value; }
        }

        internal Vector3 localEulerAngles
        {
            get { return m_vLocalEulerAngles; }
            set { m_vLocalEulerAngles = value; }
        }

        internal Vector3 lossyScale
        {
            get
            {
                if (m_hParent == null)
                    return m_vLocalScale;
                Vector3 vParent = m_hParent.lossyScale;
                return new Vector3(vParent.x * m_vLocalScale.x, vParent.y * m_vLocalScale.y, vParent.z * m_vLocalScale.z);
            }
        }

        internal Vector3 position
        {
            get
            {
                if (m_hParent == null)
                    return m_vLocalPosition;
                return m_hParent.TransformPoint(m_vLocalPosition);
            }
            set
            {
                m_vLocalPosition = m_hParent == null ? value : m_hParent.InverseTransformPoint(value);
            }
        }

        internal Vector3 TransformPoint(Vector3 position)
        {
            Vector3 vScale = lossyScale;
            Vector3 vOrigin = this.position;
            return new Vector3(vOrigin.x + vScale.x * position.x, vOrigin.y + vScale.y * position.y, vOrigin.z + vScale.z * position.z);
        }

        internal Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 vScale = lossyScale;
            Vector3 vOrigin = this.position;
            return new Vector3(Divide(position.x - vOrigin.x, vScale.x), Divide(position.y - vOrigin.y, vScale.y), Divide(position.z - vOrigin.z, vScale.z));
        }

        static float Divide(float fValue, float fScale)
        {
            return fScale == 0f ? fValue : fValue / fScale;
        }

        internal Transform root
        {
            get { return m_hParent == null ? this : m_hParent.root; }
        }

        // Keeps the world position and scale, as Unity does.
        public Transform parent
        {
            get { return m_hParent; }
            set
            {
                if (value == m_hParent)
                    return;
                for (Transform hUp = value; hUp != null; hUp = hUp.m_hParent)
                {
                    if (hUp == this)
                        return;
                }
                bool bWasActive = gameObject.activeInHierarchy;
                Vector3 vWorld = position;
                Vector3 vScale = lossyScale;
                if (m_hParent != null)
                    m_hParent.m_listChildren.Remove(this);
                m_hParent = value;
                if (value != null)
                {
                    value.m_listChildren.Add(this);
                    Vector3 vParentScale = value.lossyScale;
                    m_vLocalScale = new Vector3(Divide(vScale.x, vParentScale.x), Divide(vScale.y, vParentScale.y), Divide(vScale.z, vParentScale.z));
                }
                else
                {
                    m_vLocalScale = vScale;
                }
                position = vWorld;
                if (bWasActive != gameObject.activeInHierarchy)
                    EngineLoop.ActiveChanged(gameObject, !bWasActive);
            }
        }

        public int childCount
        {
            get { return m_listChildren.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_listChildren[index];
        }

        // A child by name or by path ("a/b"). Under a placeholder (a scene or prefab object), a
        // missing child is made as a blank placeholder, kept for later look-ups.
        public Transform Find(string name)
        {
            Transform hCurrent = this;
            foreach (string strPart in name.Split('/'))
            {
                if (strPart.Length == 0)
                    continue;
                Transform hNext = null;
                foreach (Transform hChild in hCurrent.m_listChildren)
                {
                    if (hChild.name == strPart && !hChild.gameObject.m_bDestroyed)
                    {
                        hNext = hChild;
                        break;
                    }
                }
                if (hNext == null)
                {
                    if (!hCurrent.gameObject.m_bPlaceholder)
                        return null;
                    GameObject hMade = new GameObject(strPart);
                    hMade.m_bPlaceholder = true;
                    hMade.transform.m_hParent = hCurrent;
                    hCurrent.m_listChildren.Add(hMade.transform);
                    hNext = hMade.transform;
                }
                hCurrent = hNext;
            }
            return hCurrent;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            // Euler angles are added and never applied to positions, unlike Unity, which turns the
            // transform in its local space.
            m_vLocalEulerAngles = m_vLocalEulerAngles + eulerAngles;
        }

        public void Rotate(Vector3 axis, float angle)
        {
            // Adds axis times angle to the Euler angles, unlike Unity, which turns by angle
            // degrees about the given axis.
            m_vLocalEulerAngles = m_vLocalEulerAngles + axis * angle;
        }
    }
}

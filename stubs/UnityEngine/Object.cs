// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object, with
// Unity's null checks on destroyed objects, Destroy (end of frame), DontDestroyOnLoad,
// FindObjectOfType and Instantiate (a deep copy of a hierarchy and its component fields).
using System;

namespace UnityEngine
{
    public class Object
    {
        string m_strName = "";
        internal bool m_bDestroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return m_strName;
        }

        internal virtual void SetName(string strName)
        {
            m_strName = strName ?? "";
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static bool operator ==(Object x, Object y)
        {
            bool bXNull = (object)x == null || x.m_bDestroyed;
            bool bYNull = (object)y == null || y.m_bDestroyed;
            if (bXNull || bYNull)
                return bXNull && bYNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public static void Destroy(Object obj)
        {
            EngineLoop.QueueDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject hObject = target as GameObject;
            if (target is Component)
                hObject = ((Component)target).gameObject;
            if (hObject != null)
                hObject.transform.root.gameObject.m_bKeep = true;
        }

        // Only live scene objects; never makes a placeholder.
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject hObject in EngineLoop.SceneObjects())
            {
                if (!hObject.activeInHierarchy)
                    continue;
                foreach (Component hComponent in hObject.m_listComponents)
                {
                    if (type.IsInstanceOfType(hComponent))
                        return hComponent;
                }
            }
            return null;
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored and only the position goes to Cloner, while Unity
            // also applies the rotation to the copy.
            return Cloner.Clone(original, position);
        }
    }
}

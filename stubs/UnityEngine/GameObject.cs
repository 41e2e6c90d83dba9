// Stand-in for the Unity engine (UnityEngine): GameObject, with a real hierarchy and active state,
// look-ups by name and path, components by type and by name, and blank placeholders for the scene
// objects this project's unwritten scenes and prefabs held.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> m_listComponents = new List<Component>();
        internal Transform m_hTransform;
        internal bool m_bActiveSelf = true;
        // Made for a look-up, a scene object, a prefab or a copy of one: GetComponent adds what is
        // missing (the scene or prefab would have held it) and FindChild makes missing children.
        internal bool m_bPlaceholder;
        // A prefab loaded by Resources: kept out of the scene.
        internal bool m_bTemplate;
        // DontDestroyOnLoad.
        internal bool m_bKeep;
        string m_strTag = "Untagged";

        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool bTemplate)
        {
            this.name = name;
            m_bTemplate = bTemplate;
            m_hTransform = new Transform();
            m_hTransform.m_hGameObject = this;
            m_listComponents.Add(m_hTransform);
            EngineLoop.Register(this);
        }

        public Transform transform
        {
            get { return m_hTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return m_strTag; }
            // Any string is taken as a tag, while Unity rejects a tag that is not defined in the
            // project.
            set { m_strTag = value; }
        }

        public bool activeSelf
        {
            get { return m_bActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_bActiveSelf || m_bDestroyed)
                    return false;
                Transform hParent = m_hTransform.m_hParent;
                if (hParent == null)
                    return !m_bTemplate;
                return hParent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_bActiveSelf == value)
                return;
            bool bWasActive = activeInHierarchy;
            m_bActiveSelf = value;
            if (bWasActive != activeInHierarchy)
                EngineLoop.ActiveChanged(this, !bWasActive);
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            if (type == null)
                return null;
            foreach (Component hComponent in m_listComponents)
            {
                if (type.IsInstanceOfType(hComponent) && !hComponent.m_bDestroyed)
                    return hComponent;
            }
            // Unity's GetComponent gives null for a missing component, but here a placeholder gets
            // one added. A request for Collider adds a BoxCollider, and base types that cannot
            // stand alone still give null.
            if (m_bPlaceholder && !m_bDestroyed)
            {
                Type hAdd = type == typeof(Collider) ? typeof(BoxCollider) : type;
                if (!hAdd.IsAbstract && typeof(Component).IsAssignableFrom(hAdd) && hAdd != typeof(Component)
                    && hAdd != typeof(Behaviour) && hAdd != typeof(MonoBehaviour))
                    return AddComponent(hAdd);
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            return GetComponent(EngineLoop.FindType(type));
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> listFound = new List<T>();
            if (activeInHierarchy || (m_bActiveSelf && m_hTransform.root.gameObject.m_bTemplate))
                CollectInChildren(listFound);
            return listFound.ToArray();
        }

        internal void CollectInChildren<T>(List<T> listFound) where T : Component
        {
            foreach (Component hComponent in m_listComponents)
            {
                if (hComponent is T && !hComponent.m_bDestroyed)
                    listFound.Add((T)hComponent);
            }
            foreach (Transform hChild in m_hTransform.m_listChildren)
            {
                if (hChild.gameObject.m_bActiveSelf)
                    hChild.gameObject.CollectInChildren(listFound);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            Type hType = EngineLoop.FindType(className);
            if (hType == null)
            {
                Debug.LogError("AddComponent: no script named '" + className + "'");
                return null;
            }
            return AddComponent(hType);
        }

        public Component AddComponent(Type componentType)
        {
            return EngineLoop.AddComponent(this, componentType);
        }

        public void SendMessage(string methodName, object value = null)
        {
            EngineLoop.SendMessage(this, methodName, value);
        }

        // Active objects by name, or by path ("a/b/c"; a leading '/' anchors at the root). A name no
        // live object has gives a blank placeholder of that name, kept for later look-ups.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            GameObject hFound = EngineLoop.FindInScene(name);
            if (hFound != null)
                return hFound;
            string[] arrParts = name.Trim('/').Split('/');
            GameObject hRoot = EngineLoop.FindInScene(arrParts[0]);
            // Unity's Find gives null when no active object has the name, but this stub makes and
            // returns a placeholder root instead.
            if (hRoot == null)
            {
                hRoot = new GameObject(arrParts[0]);
                hRoot.m_bPlaceholder = true;
            }
            if (arrParts.Length == 1)
                return hRoot;
            Transform hChild = hRoot.transform.FindChild(string.Join("/", arrParts, 1, arrParts.Length - 1));
            return hChild == null ? null : hChild.gameObject;
        }
    }
}

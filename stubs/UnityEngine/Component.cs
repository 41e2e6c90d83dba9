// Stand-in for the Unity engine (UnityEngine): Component, Behaviour and MonoBehaviour with the
// lifecycle the engine loop drives and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_hGameObject;

        public Component()
        {
            m_hGameObject = EngineLoop.s_hConstructingFor;
        }

        internal override string GetName()
        {
            return m_hGameObject == null ? base.GetName() : m_hGameObject.name;
        }

        internal override void SetName(string strName)
        {
            if (m_hGameObject == null)
                base.SetName(strName);
            else
                m_hGameObject.name = strName;
        }

        public GameObject gameObject
        {
            get { return m_hGameObject; }
        }

        public Transform transform
        {
            get { return m_hGameObject == null ? null : m_hGameObject.transform; }
        }

        public string tag
        {
            get { return m_hGameObject.tag; }
            set { m_hGameObject.tag = value; }
        }

        public Animation animation
        {
            get { return m_hGameObject.animation; }
        }

        public AudioSource audio
        {
            get { return m_hGameObject.audio; }
        }

        public Camera camera
        {
            get { return m_hGameObject.camera; }
        }

        public Collider collider
        {
            get { return m_hGameObject.collider; }
        }

        public T GetComponent<T>() where T : Component
        {
            return m_hGameObject.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return m_hGameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_bEnabled = true;

        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value)
                    return;
                m_bEnabled = value;
                EngineLoop.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_bAwoken;
        internal bool m_bStarted;
        internal List<Coroutine> m_listCoroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine);
        }

        // By name: the behaviour's method of that name, given the value, runs as a coroutine.
        public Coroutine StartCoroutine(string methodName, object value)
        {
            return EngineLoop.StartCoroutine(this, EngineLoop.CallMethod(this, methodName, value) as IEnumerator);
        }

        // By name this stops the routines of that method, however they were started.
        public void StopCoroutine(string methodName)
        {
            // In Unity a name stops only the routines that were started by name. This stub also
            // stops those that were started from an IEnumerator of that method.
            foreach (Coroutine hCoroutine in m_listCoroutines.ToArray())
            {
                if (EngineLoop.IteratorName(hCoroutine.m_hRoutine) == methodName)
                    EngineLoop.StopCoroutine(hCoroutine);
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine hCoroutine in m_listCoroutines.ToArray())
                EngineLoop.StopCoroutine(hCoroutine);
        }
    }
}

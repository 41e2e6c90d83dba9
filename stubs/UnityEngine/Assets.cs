// Stand-in for the Unity engine (UnityEngine): the asset types Resources.Load gives (text, audio
// clip, texture) and ScriptableObject.
using System;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal string m_strText = "";

        public string text
        {
            get { return m_strText; }
        }
    }

    /// <summary>
    /// Unlike Unity's, this clip and the textures below have no members: no length, no size.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        internal static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject hObject = (ScriptableObject)Activator.CreateInstance(type, true);
            EngineLoop.CallMethod(hObject, "Awake", null);
            EngineLoop.CallMethod(hObject, "OnEnable", null);
            return hObject;
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): Instantiate's copy. The hierarchy is copied with each
// component's serialized fields (public or [SerializeField], as Unity copies them); references to
// objects inside the copied hierarchy point at their copies; lists and arrays are copied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static Object Clone(Object hOriginal, Vector3? vPosition)
        {
            if (hOriginal == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject hSource = hOriginal as GameObject;
            if (hSource == null && hOriginal is Component)
                hSource = ((Component)hOriginal).gameObject;
            if (hSource == null)
            {
                Object hCopy = (Object)Activator.CreateInstance(hOriginal.GetType(), true);
                CopyFields(hOriginal, hCopy, new Dictionary<object, object>());
                hCopy.name = hOriginal.name + "(Clone)";
                return hCopy;
            }
            Dictionary<object, object> dicMap = new Dictionary<object, object>();
            List<KeyValuePair<Component, Component>> listComponents = new List<KeyValuePair<Component, Component>>();
            GameObject hRoot = CopyTree(hSource, dicMap, listComponents);
            hRoot.name = hSource.name + "(Clone)";
            hRoot.transform.position = vPosition.HasValue ? vPosition.Value : hSource.transform.position;
            foreach (KeyValuePair<Component, Component> hPair in listComponents)
            {
                CopyFields(hPair.Key, hPair.Value, dicMap);
                Behaviour hBehaviour = hPair.Key as Behaviour;
                if (hBehaviour != null)
                    ((Behaviour)hPair.Value).m_bEnabled = hBehaviour.m_bEnabled;
            }
            // Awake and OnEnable once the whole copy exists, as Unity does.
            hRoot.m_bActiveSelf = false;
            hRoot.SetActive(hSource.m_bActiveSelf);
            if (hOriginal is Component)
                return (Object)dicMap[hOriginal];
            return hRoot;
        }

        static GameObject CopyTree(GameObject hSource, Dictionary<object, object> dicMap, List<KeyValuePair<Component, Component>> listComponents)
        {
            GameObject hCopy = new GameObject(hSource.name);
            hCopy.m_bActiveSelf = false;
            hCopy.m_bPlaceholder = hSource.m_bPlaceholder;
            hCopy.tag = hSource.tag;
            hCopy.layer = hSource.layer;
            dicMap[hSource] = hCopy;
            dicMap[hSource.transform] = hCopy.transform;
            hCopy.transform.localPosition = hSource.transform.localPosition;
            hCopy.transform.localScale = hSource.transform.localScale;
            hCopy.transform.localEulerAngles = hSource.transform.localEulerAngles;
            foreach (Component hComponent in hSource.m_listComponents)
            {
                if (hComponent is Transform || hComponent.m_bDestroyed)
                    continue;
                Component hNew = hCopy.AddComponent(hComponent.GetType());
                if (hNew == null)
                    continue;
                dicMap[hComponent] = hNew;
                listComponents.Add(new KeyValuePair<Component, Component>(hComponent, hNew));
            }
            foreach (Transform hChild in hSource.transform.m_listChildren)
            {
                if (hChild.gameObject.m_bDestroyed)
                    continue;
                GameObject hChildCopy = CopyTree(hChild.gameObject, dicMap, listComponents);
                hChildCopy.transform.m_hParent = hCopy.transform;
                hCopy.transform.m_listChildren.Add(hChildCopy.transform);
                hChildCopy.m_bActiveSelf = hChild.gameObject.m_bActiveSelf;
            }
            return hCopy;
        }

        static void CopyFields(object hSource, object hTarget, Dictionary<object, object> dicMap)
        {
            for (Type hType = hSource.GetType(); hType != null && hType != typeof(Object); hType = hType.BaseType)
            {
                if (hType == typeof(Component) || hType == typeof(Behaviour) || hType == typeof(MonoBehaviour))
                    continue;
                foreach (FieldInfo hField in hType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(hField, hType))
                        continue;
                    object hCopy;
                    if (CopyValue(hField.GetValue(hSource), dicMap, out hCopy))
                        hField.SetValue(hTarget, hCopy);
                }
            }
        }

        // Unity copies public and [SerializeField] fields; the stand-in's own components (in
        // UnityEngine) keep all their state.
        static bool Serialized(FieldInfo hField, Type hType)
        {
            if (hField.IsInitOnly || hField.IsDefined(typeof(NonSerializedAttribute), false))
                return false;
            if (hType.Namespace == "UnityEngine")
                return true;
            return hField.IsPublic || hField.IsDefined(typeof(SerializeField), false);
        }

        // Values, strings and engine objects as they are (objects inside the copy: their copies);
        // lists, arrays and [Serializable] classes of the project copied; anything else (a
        // dictionary, a delegate) is not serialized and keeps the new component's own value.
        static bool CopyValue(object hValue, Dictionary<object, object> dicMap, out object hCopy)
        {
            hCopy = hValue;
            if (hValue == null)
                return true;
            object hMapped;
            if (dicMap.TryGetValue(hValue, out hMapped))
            {
                hCopy = hMapped;
                return true;
            }
            Type hType = hValue.GetType();
            if (hValue is Object || hType.IsValueType || hValue is string)
                return true;
            if (hValue is Array)
            {
                Array arrSource = (Array)hValue;
                Array arrCopy = Array.CreateInstance(hType.GetElementType(), arrSource.Length);
                for (int i = 0; i < arrSource.Length && arrSource.Rank == 1; i++)
                {
                    object hItem;
                    if (CopyValue(arrSource.GetValue(i), dicMap, out hItem))
                        arrCopy.SetValue(hItem, i);
                }
                hCopy = arrCopy;
                return arrSource.Rank == 1;
            }
            if (hType.IsGenericType && hType.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList listCopy = (IList)Activator.CreateInstance(hType);
                foreach (object hItem in (IList)hValue)
                {
                    object hItemCopy;
                    if (CopyValue(hItem, dicMap, out hItemCopy))
                        listCopy.Add(hItemCopy);
                }
                hCopy = listCopy;
                return true;
            }
            // Unity also copies [Serializable] classes declared in a namespace; this stub copies
            // only namespace-less ones with a parameterless constructor, and any other such field
            // keeps the new component's own value.
            if (hType.IsDefined(typeof(SerializableAttribute), false) && hType.Namespace == null && hType.GetConstructor(Type.EmptyTypes) != null)
            {
                object hNew = Activator.CreateInstance(hType);
                // Mapping the original to its copy keeps an object that two fields share still
                // shared in the copy, whereas Unity copies such classes by value, giving each
                // field its own instance.
                dicMap[hValue] = hNew;
                foreach (FieldInfo hField in hType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object hFieldCopy;
                    if (Serialized(hField, hType) && CopyValue(hField.GetValue(hValue), dicMap, out hFieldCopy))
                        hField.SetValue(hNew, hFieldCopy);
                }
                hCopy = hNew;
                return true;
            }
            return false;
        }
    }
}

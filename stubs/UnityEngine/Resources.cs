// Stand-in for the Unity engine (UnityEngine): Resources.Load reads Resources/<path>.<ext> beside the
// program: .xml/.txt/.json/.bytes give a TextAsset, .prefab a blank GameObject template (optional
// `key: value` lines: tag, layer, box "x y z", center "x y z", trigger, component, child), .wav/.ogg an
// AudioClip, .png a Texture2D, .asset the asked type. No file gives null, as in Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public sealed class Resources
    {
        static readonly string[] s_arrExtensions = { ".prefab", ".xml", ".txt", ".json", ".bytes", ".png", ".wav", ".ogg", ".asset" };
        static Dictionary<string, Object> s_dicLoaded = new Dictionary<string, Object>();

        internal static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, null);
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string strFile = FindFile(path);
            if (strFile == null)
                return null;
            string strKey = strFile + "|" + (systemTypeInstance == null ? "" : systemTypeInstance.FullName);
            Object hAsset;
            if (s_dicLoaded.TryGetValue(strKey, out hAsset) && hAsset != null)
                return hAsset;
            hAsset = Read(strFile, systemTypeInstance);
            if (hAsset is GameObject && systemTypeInstance != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
                hAsset = ((GameObject)hAsset).GetComponent(systemTypeInstance);
            if (hAsset != null && systemTypeInstance != null && !systemTypeInstance.IsInstanceOfType(hAsset))
                hAsset = null;
            if (hAsset != null)
                s_dicLoaded[strKey] = hAsset;
            return hAsset;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is unloaded here and the operation is finished at once, while Unity frees
            // the assets no longer referenced, asynchronously.
            AsyncOperation hOperation = new AsyncOperation();
            hOperation.isDone = true;
            return hOperation;
        }

        static string FindFile(string path)
        {
            string strBase = Path.Combine(Root, path.Replace('\\', '/'));
            foreach (string strExt in s_arrExtensions)
            {
                if (File.Exists(strBase + strExt))
                    return strBase + strExt;
            }
            // Unity's look-up ignores case.
            string strDir = Path.GetDirectoryName(strBase);
            string strName = Path.GetFileName(strBase);
            if (!Directory.Exists(strDir))
                return null;
            foreach (string strFile in Directory.GetFiles(strDir))
            {
                string strExt = Path.GetExtension(strFile).ToLowerInvariant();
                if (Array.IndexOf(s_arrExtensions, strExt) >= 0
                    && string.Equals(Path.GetFileNameWithoutExtension(strFile), strName, StringComparison.OrdinalIgnoreCase))
                    return strFile;
            }
            return null;
        }

        static Object Read(string strFile, Type hType)
        {
            string strName = Path.GetFileNameWithoutExtension(strFile);
            Object hAsset;
            switch (Path.GetExtension(strFile).ToLowerInvariant())
            {
                case ".prefab":
                    hAsset = ReadPrefab(strFile, strName);
                    break;
                case ".png":
                    // Neither the image nor the sound file below is read: the asset is new and
                    // empty, while Unity loads the file's data.
                    hAsset = new Texture2D();
                    break;
                case ".wav":
                case ".ogg":
                    hAsset = new AudioClip();
                    break;
                case ".asset":
                    // Without a type, an .asset gives null here, while Unity's untyped Load still
                    // returns the stored asset.
                    if (hType == null)
                        return null;
                    // The asset is a fresh instance with default field values and nothing is read
                    // from the .asset file, unlike Unity, which restores the saved values.
                    if (typeof(Component).IsAssignableFrom(hType))
                    {
                        GameObject hTemplate = new GameObject(strName, true);
                        hTemplate.m_bPlaceholder = true;
                        hAsset = hTemplate.AddComponent(hType);
                    }
                    else if (typeof(ScriptableObject).IsAssignableFrom(hType))
                        hAsset = ScriptableObject.CreateInstance(hType);
                    else
                        hAsset = (Object)Activator.CreateInstance(hType, true);
                    break;
                default:
                    TextAsset hText = new TextAsset();
                    hText.m_strText = File.ReadAllText(strFile);
                    hAsset = hText;
                    break;
            }
            hAsset.name = strName;
            return hAsset;
        }

        static GameObject ReadPrefab(string strFile, string strName)
        {
            GameObject hTemplate = new GameObject(strName, true);
            hTemplate.m_bPlaceholder = true;
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                int iColon = strLine.IndexOf(':');
                if (iColon <= 0 || strLine.TrimStart().StartsWith("#"))
                    continue;
                string strKey = strLine.Substring(0, iColon).Trim().ToLowerInvariant();
                string strValue = strLine.Substring(iColon + 1).Trim();
                switch (strKey)
                {
                    case "tag":
                        hTemplate.tag = strValue;
                        break;
                    case "layer":
                        hTemplate.layer = int.Parse(strValue, CultureInfo.InvariantCulture);
                        break;
                    case "box":
                        hTemplate.GetComponent<BoxCollider>().size = ParseVector(strValue);
                        break;
                    case "center":
                        hTemplate.GetComponent<BoxCollider>().center = ParseVector(strValue);
                        break;
                    case "trigger":
                        hTemplate.GetComponent<Collider>().isTrigger = strValue == "true";
                        break;
                    case "component":
                        hTemplate.GetComponent(strValue);
                        break;
                    case "child":
                        hTemplate.transform.Find(strValue);
                        break;
                }
            }
            return hTemplate;
        }

        static Vector3 ParseVector(string strValue)
        {
            string[] arrParts = strValue.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            float[] arrValues = new float[3];
            for (int i = 0; i < 3 && i < arrParts.Length; i++)
                arrValues[i] = float.Parse(arrParts[i], CultureInfo.InvariantCulture);
            return new Vector3(arrValues[0], arrValues[1], arrValues[2]);
        }

        internal static void Clear()
        {
            s_dicLoaded.Clear();
        }
    }
}

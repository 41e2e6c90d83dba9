// Stand-in for the Unity engine (UnityEngine): LayerMask. Layers are numbered as in a Unity project:
// the built-in ones first, the project's own named layers from 8 on in the order they are first asked for.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly List<string> s_listLayers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public static int NameToLayer(string layerName)
        {
            lock (s_listLayers)
            {
                if (string.IsNullOrEmpty(layerName))
                {
                    return -1;
                }
                int iLayer = s_listLayers.IndexOf(layerName);
                if (iLayer < 0 && s_listLayers.Count < 32)
                {
                    s_listLayers.Add(layerName);
                    iLayer = s_listLayers.Count - 1;
                }
                return iLayer;
            }
        }
    }
}

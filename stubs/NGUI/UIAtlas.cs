// Stand-in for the NGUI UI library: UIAtlas, the list of sprites one texture holds.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    // The sprite of that name, or null when the atlas has none.
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        foreach (UISpriteData sd in spriteList)
        {
            if (sd != null && sd.name == name)
            {
                return sd;
            }
        }
        return null;
    }
}

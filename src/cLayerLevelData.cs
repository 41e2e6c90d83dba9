/*
 * Nested containers for level layout data: a stage holds back layers, a back layer holds levels,
 * and a level holds object records. cDefaultObject pairs a game object with its layer type and a
 * live flag.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class cLevelXmlData
{
    public List<stLevelObjectData> m_LevelObjectData = new List<stLevelObjectData>();
}

public class cLayerBackXmlData
{
    //counter
    public ObscuredInt m_iLevelCount;
    public List<cLevelXmlData> m_LayerLevelData = new List<cLevelXmlData>();
}

public class cLayerStageBackXmlData
{
    //counter
    public ObscuredInt m_iLevelCount;
    public List<cLayerBackXmlData> m_LevelXmlList = new List<cLayerBackXmlData>();
}

public class cLayerLevelData
{
    public List<cLayerStageBackXmlData> m_LevelStageXmlList = new List<cLayerStageBackXmlData>();

    public List<GameObject> m_LayerObjectList = new List<GameObject>();

    public List<cLevelXmlData> m_LayerLevelXmlData = new List<cLevelXmlData>();
}

public class cDefaultObject
{
    private bool m_bLive = false;
    public eLayerObjectType m_eType;
    public GameObject m_oGameObject;

    public cDefaultObject ()
    {
        m_bLive = false;
    }

    /// <summary>
    /// The live flag stays false until it is set through this property.
    /// </summary>
    public bool bLive
    {
        set { this.m_bLive = value; }
        get { return this.m_bLive; }
    }
}

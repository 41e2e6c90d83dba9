/*
 * Loads the game's fixed tables and level layouts from Resources text assets at start-up, and
 * reads and writes small XML files kept on the device for options, login, tutorial, agreement and
 * send times. InitXmlData is the entry point: it runs each loader in turn, and every loader parses
 * one asset and pushes what it finds into the GlobalGameData or cStringTable singletons. The
 * balance document is walked recursively by ChildDebugGameDataElement, which keeps the current
 * layer, stage and level counts in instance fields between calls, so the elements of that asset
 * must come in document order. Every map file the walk names is parsed by LoadLevelXml into the
 * shared xmldata field. The device files have create, save and read methods that agree on element
 * names, and their paths come from GetOptionXmlDataPath, either inside the method or from the
 * caller.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

public class XmlDatabase
{
	cLayerLevelData layer;
	/// <summary>
	/// Stage being built during the balance walk. It collects one cLayerBackXmlData per level
	/// before it is handed to AddLayerLevelData.
	/// </summary>
	cLayerStageBackXmlData xmlstagedata; 
	/// <summary>
	/// Level being filled. LoadLevelXml and LoadNightLevelXml append one cLevelXmlData per map file
	/// to it.
	/// </summary>
	cLayerBackXmlData xmldata; 

    /// <summary>
    /// Number of LayerLevelN elements the current StageInfo declares, read from its LayerLevel
    /// child.
    /// </summary>
    int m_iLayerLevelCount;
    /// <summary>
    /// Stage count from the first attribute of the latest layer header. StageInfo and its children
    /// are handled only while it is above zero.
    /// </summary>
    int m_iStageCount;

    int m_iCurStageCount;
    /// <summary>
    /// Layer number used in map paths and passed to AddLayerLevelData: 1 to 5 for the LayerNInfo
    /// headers, 6 for fever and 8 for tutorial. Night maps use 7 directly.
    /// </summary>
    int m_iCurLayerCount;
    /// <summary>
    /// Levels finished in the current stage. It returns to 0 once it reaches m_iLayerLevelCount.
    /// </summary>
    int m_iCurLevelCount;

    /// <summary>
    /// Reader shared by several loaders; each one replaces it with a reader over its own asset.
    /// </summary>
    XmlTextReader reader;

    public XmlDatabase()
    { 
    }

    private static XmlDatabase _instance = null;

    /// <summary>
    /// Creates the instance on the first call and returns that same instance on every later call.
    /// </summary>
    public static XmlDatabase GetInstance()
    {
        if (_instance == null)
            _instance = new XmlDatabase();

        return _instance;
    }

    /// <summary>
    /// Runs the asset loaders first, then sets flags from the files on the device. The balance walk
    /// advances GlobalGameData.m_iCurStage, so the reset to 1 at the end must stay after
    /// LoadDebugGameData.
    /// </summary>
    public void InitXmlData()
    {
        LoadDebugGameData();
        LoadBirdListData();
		LoadItemListData ();
		LoadNightListData ();
        LoadStringTable();
        LoadSoundXml();
        LoadBaseObjectXml();

		// The flag follows whether Agreement.xml is present in the option folder.
		bool bAgreeFile = IsExistAgreeFile ();
		if (bAgreeFile == true) {
			GlobalGameData.GetInstance ().m_bExistAgree = true;
		} else {
			GlobalGameData.GetInstance ().m_bExistAgree = false;
		}
		// The tutorial flag is inverted: when Tutorial.xml is present, m_bExistTutorial becomes
		// false, and it is true only when the file is missing.
		bAgreeFile = IsExistTutorialFile ();
		if (bAgreeFile == true) {
			GlobalGameData.GetInstance ().m_bExistTutorial = false;
		} else {
			GlobalGameData.GetInstance ().m_bExistTutorial = true;
		}
		//// 옵션 xml을 읽어들인다.
		GlobalGameData.GetInstance().m_stGameOption = new stGameOption();
        // m_stGameOption is created just before this line because ReadOptionXML writes into it. If
        // Option.xml is missing, a default file with every option "True" is written first, so the
        // read always finds a file.
        bool bOptionExist = File.Exists(GetOptionXmlDataPath("Option.xml"));

        if (bOptionExist == false)
        {
            CreateOptionXML(GetOptionXmlDataPath("Option.xml"));
        }
        ReadOptionXML(GetOptionXmlDataPath("Option.xml"));
        // Only the presence of the login file is checked here and its content is not read. The
        // flag becomes true only on Android or iPhone; on any other platform it stays false even
        // when the file exists.
        bool bKakaoExist = File.Exists(GetOptionXmlDataPath("KakaoLogin.xml"));

        if (bKakaoExist == true)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                GlobalGameData.GetInstance().bKakaoLogin = true;
            }
            else
                GlobalGameData.GetInstance().bKakaoLogin = false;
        }
        else
        {
            GlobalGameData.GetInstance().bKakaoLogin = false;
        }
        // Puts the stage counter back to 1 after the balance walk has used it to number stages.
        GlobalGameData.GetInstance().m_iCurStage = 1;
    }

    /// <summary>
    /// Reads two JSON assets and turns them into bird tables through InternetData.GetJsonData. A
    /// missing asset makes Resources.Load return null, and reading .text then throws.
    /// </summary>
    void LoadBirdListData()
	{
		string name = "Documents/BirdList";

		TextAsset m_TextAsset = Resources.Load(name)as TextAsset;

		GlobalGameData.GetInstance().m_BirdInfoList =  InternetData.GetInstance().GetJsonData<cBirdInfoListData>(m_TextAsset.text);

		name = "Documents/BirdOption";

		m_TextAsset = Resources.Load(name)as TextAsset;
		
		GlobalGameData.GetInstance().m_BirdOptionList =  InternetData.GetInstance().GetJsonData<cBirdOptionListData>(m_TextAsset.text);
	}
	/// <summary>
	/// Fills m_NightInfoList from the NightList JSON asset, in the same way as the bird loader.
	/// </summary>
	void LoadNightListData()
	{
		string name = "Documents/NightList";

		TextAsset m_TextAsset = Resources.Load(name)as TextAsset;

		GlobalGameData.GetInstance().m_NightInfoList =  InternetData.GetInstance().GetJsonData<cNightInfoListData>(m_TextAsset.text);

	}

	/// <summary>
	/// Fills m_ItemTableList from the ItemList JSON asset.
	/// </summary>
	void LoadItemListData()
    {
		string name = "Documents/ItemList";

		TextAsset m_TextAsset = Resources.Load(name)as TextAsset;
		
		  GlobalGameData.GetInstance().m_ItemTableList =  InternetData.GetInstance().GetJsonData<cItemInfoListData>(m_TextAsset.text);
         
    }

    /// <summary>
    /// Parses the balance asset into a DOM and walks it from the root element. Each map file the
    /// walk needs is loaded on the way, so all stage data is built during this call.
    /// </summary>
    void LoadDebugGameData()
	{
		
		string name = "Documents/balance";

		TextAsset m_TextAsset = Resources.Load(name)as TextAsset;
		
		TextReader m_TextReader = new StringReader(m_TextAsset.text);
		
		reader = new XmlTextReader(m_TextReader);	
		
		// With whitespace handling off, indentation creates no text nodes in the DOM, so the walk
		// visits elements without blank nodes in between.
		reader.WhitespaceHandling = WhitespaceHandling.None;
		
		XmlDocument doc_xml = new XmlDocument();
		
		doc_xml.Load(reader);
		
		XmlNode rootnode = doc_xml.DocumentElement;
		
		ChildDebugGameDataElement(rootnode);
	
	}

	/// <summary>
	/// Depth-first walk that handles a node before its children. Each element is matched by name.
	/// Values are taken from attributes by position, not by attribute name, so attribute order in
	/// the asset matters. Floats are parsed with the invariant culture, while Convert.ToInt32 uses
	/// the current culture. Layer headers, StageInfo and LayerLevel set fields that later siblings
	/// rely on.
	/// </summary>
	void ChildDebugGameDataElement(XmlNode xnode)
    {
		XmlNode nextchild;
        if (xnode.NodeType == XmlNodeType.Element)
        {
            //Node Attribute
            XmlNamedNodeMap namednodemap1 = xnode.Attributes;

            // BirdOffset carries two attributes: the first becomes the add offset and the second
            // the sub offset.
            if (xnode.Name == "BirdOffset")
            {
                if (namednodemap1.Count > 0)
                {
                    GlobalGameData.GetInstance().m_fBirdAddOffset = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
                    GlobalGameData.GetInstance().m_fBirdSubOffset = (float)System.Convert.ToDouble(namednodemap1.Item(1).Value.ToString(), CultureInfo.InvariantCulture);
                }
            }
            else if (xnode.Name == "Layer1")
            {
                GlobalGameData.GetInstance().m_fLayer1Speed = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
            }
            else if (xnode.Name == "Layer2")
            {
                GlobalGameData.GetInstance().m_fLayer2Speed = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
            }
            else if (xnode.Name == "Layer3")
            {
                GlobalGameData.GetInstance().m_fLayer3Speed = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
            }
            else if (xnode.Name == "Layer4")
            {
                GlobalGameData.GetInstance().m_fLayer4Speed = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
            }
            else if (xnode.Name == "Layer5")
            {
                GlobalGameData.GetInstance().m_fLayer5Speed = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
            }
            else if (xnode.Name == "CoinSilver")
            {
                GlobalGameData.GetInstance().m_iCoinSiverCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "CoinGold")
            {
                GlobalGameData.GetInstance().m_iCoinGoldCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "ExpItem")
            {
                GlobalGameData.GetInstance().m_iExpItemCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "Feather")
            {
                GlobalGameData.GetInstance().m_iFeatherCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "Gem1")
            {
                GlobalGameData.GetInstance().m_iGem1Count = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "Gem2")
            {
                GlobalGameData.GetInstance().m_iGem2Count = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "Block1")
            {
                GlobalGameData.GetInstance().m_iBlock1Count = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "Layer3_Object")
            {
                GlobalGameData.GetInstance().m_iLayer3Count = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "Layer4_Object")
            {
                GlobalGameData.GetInstance().m_iLayer4Count = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
            }
            else if (xnode.Name == "GameLayer")
            {
                GlobalGameData.GetInstance().m_fGameLayerSpeed = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
            }
            else if (xnode.Name == "NewObjectMinOffset")
            {
                GlobalGameData.GetInstance().m_fNewObjectMinOffset = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
            }
            else if (xnode.Name == "NewObjectMaxOffset")
            {
                GlobalGameData.GetInstance().m_fNewObjectMaxOffset = (float)System.Convert.ToDouble(namednodemap1.Item(0).Value.ToString(), CultureInfo.InvariantCulture);
            }
            else if (xnode.Name == "Layer1Info")
            {
                // Opens layer 1. Layer1Info and Layer2Info leave m_iCurStage as it is, so their
                // stage folders are numbered from the current counter. Layers 3 to 5 restart the
                // counter at 1.
                layer = new cLayerLevelData();

                m_iStageCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());

                m_iCurLayerCount = 1;
            }
            else if (xnode.Name == "Layer2Info")
            {
                layer = new cLayerLevelData();
                m_iStageCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                m_iCurLayerCount = 2;
            }
            else if (xnode.Name == "Layer3Info")
            {
                layer = new cLayerLevelData();
                m_iStageCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                m_iCurLayerCount = 3;
                GlobalGameData.GetInstance().m_iCurStage = 1;
            }
            else if (xnode.Name == "Layer4Info")
            {
                layer = new cLayerLevelData();
                m_iStageCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                m_iCurLayerCount = 4;
                GlobalGameData.GetInstance().m_iCurStage = 1;
            }
            else if (xnode.Name == "Layer5Info")
            {
                layer = new cLayerLevelData();
                m_iStageCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                m_iCurLayerCount = 5;
                GlobalGameData.GetInstance().m_iCurStage = 1;
            }
            else if (xnode.Name == "StageInfo")
            {
                // Each StageInfo starts a new stage container. Its direct children are handled by
                // the next branch, because this branch matches only the StageInfo element itself.
                if (m_iStageCount > 0)
                {
                    xmlstagedata = new cLayerStageBackXmlData();
                }
            }
            else if (xnode.ParentNode.Name == "StageInfo")
            {
                // Direct children of StageInfo. LayerLevel comes first and gives the number of
                // levels. Then LayerLevel1, LayerLevel2 and so on each load their maps.
                if (m_iStageCount > 0)
                {
                    if (xnode.Name == "LayerLevel")
                    {
                        m_iLayerLevelCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                    }
                    else
                    {
                        // Finds which level the element names. For example, with three levels,
                        // "LayerLevel2" matches at i = 1, while "LayerLevel4" matches nothing and
                        // loads nothing.
                        for (int i = 0; i < m_iLayerLevelCount; i++)
                        {
                            string sTemp = "LayerLevel" + (i + 1);

                            if (xnode.Name == sTemp)
                            {
                                xmldata = new cLayerBackXmlData();
                                // The first attribute is the number of map files this level has,
                                // numbered Map1 to MapN.
                                xmldata.m_iLevelCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());

                                // The stage folder in the path comes from the global counter,
                                // which goes up by one each time a stage is completed.
                                int iCurStageCount = (int)GlobalGameData.GetInstance().m_iCurStage;

                                for (int k = 0; k < (int)xmldata.m_iLevelCount; k++)
                                {
                                    if (m_iCurLayerCount < 5)
                                    {
                                        // Layers 1 to 4 keep maps directly under the stage folder.
                                        // For example, layer 2, stage 3, k = 0 gives
                                        // "LevelData/DataSheets/Layer2/Stage3/Map1".
                                        LoadLevelXml("LevelData/DataSheets/Layer" + m_iCurLayerCount + "/Stage" + iCurStageCount + "/Map" + (k + 1), xmldata);
                                    }
                                    else
                                    {
                                        // Layer 5 adds a level folder. For example, stage 1, i =
                                        // 1, k = 0 gives
                                        // "LevelData/DataSheets/Layer5/Stage1/Level2/Map1".
                                        LoadLevelXml("LevelData/DataSheets/Layer" + m_iCurLayerCount + "/Stage" + iCurStageCount + "/Level" + (i + 1) + "/Map" + (k + 1), xmldata);
                                    }
                                }
                                // The level now holds one cLevelXmlData per map and is added to
                                // the stage. The break stops the search once the name has matched.
                                xmlstagedata.m_LevelXmlList.Add(xmldata);
                                m_iCurLevelCount++;
                                break;
                            }
                        }

                        // This test runs after every non-LayerLevel child of StageInfo. For
                        // example, with LayerLevel = 3, the stage is sent to GlobalGameData right
                        // after LayerLevel3, the stage counter goes up and the level count returns
                        // to 0. A count of zero never sends an empty stage.
                        if (m_iLayerLevelCount == m_iCurLevelCount)
                        {
                            if (m_iLayerLevelCount > 0)
                            {
                                GlobalGameData.GetInstance().AddLayerLevelData(xmlstagedata, m_iCurLayerCount);

                                GlobalGameData.GetInstance().m_iCurStage++;

                                m_iCurLevelCount = 0;
                            }
                        }
                    }
                }
            }
            else if (xnode.Name == "LayerFeverInfo")
            {
                // Fever data is stored under layer number 6, with the stage counter restarted at
                // 1.
                layer = new cLayerLevelData();
                m_iStageCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                GlobalGameData.GetInstance().m_iCurStage = 1;
                m_iCurLayerCount = 6;
            }
            else if (xnode.Name == "LayerFeverLevel")
            {
                // All fever maps, Map1 to MapN from the Layer5/Fever folder, go into a single
                // level of a single stage. That stage is sent at once under the current layer
                // number.
                int temp = 0;
                temp = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());

                xmlstagedata = new cLayerStageBackXmlData();
                xmldata = new cLayerBackXmlData();

                for (int k = 0; k < temp; k++)
                {
                    LoadLevelXml("LevelData/DataSheets/Layer5/Fever/Map" + (k + 1), xmldata);
                }

                xmlstagedata.m_LevelXmlList.Add(xmldata);

                GlobalGameData.GetInstance().AddLayerLevelData(xmlstagedata, m_iCurLayerCount);
            }
            else if (xnode.Name == "LayerTutorialInfo")
            {
                // Tutorial data is stored under layer number 8.
                layer = new cLayerLevelData();
                m_iStageCount = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                GlobalGameData.GetInstance().m_iCurStage = 1;
                m_iCurLayerCount = 8;
            }
            else if (xnode.Name == "LayerTutorialLevel")
            {
                // Works the same way as the fever level, reading maps from the Layer5/Tutorial
                // folder.
                int temp = 0;
                temp = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());

                xmlstagedata = new cLayerStageBackXmlData();
                xmldata = new cLayerBackXmlData();

                for (int k = 0; k < temp; k++)
                {
                    LoadLevelXml("LevelData/DataSheets/Layer5/Tutorial/Map" + (k + 1), xmldata);
                }

                xmlstagedata.m_LevelXmlList.Add(xmldata);
                GlobalGameData.GetInstance().AddLayerLevelData(xmlstagedata, m_iCurLayerCount);
            }
        }

		// Children are visited after the element itself and in sibling order. This is why a layer
		// header, StageInfo and LayerLevel take effect before the elements that follow them.
		if (xnode.HasChildNodes)
        {
            for (nextchild = xnode.FirstChild; nextchild != null; nextchild = nextchild.NextSibling)
            {
                ChildDebugGameDataElement(nextchild);
            }
        }
    
	}

    /// <summary>
    /// Parses one map asset into a cLevelXmlData and appends it to the given level. Only children
    /// named "Object" are read. Every Object must have Name, path and the six position and scale
    /// elements, or the indexer returns null and the read throws. A document with no root element
    /// adds nothing.
    /// </summary>
    private void LoadLevelXml(string name, cLayerBackXmlData background)
	{
		TextAsset m_TextAsset = Resources.Load(name)as TextAsset;

		TextReader m_TextReader = new StringReader(m_TextAsset.text);
            
		reader = new XmlTextReader(m_TextReader);

		reader.WhitespaceHandling = WhitespaceHandling.None;

		XmlDocument doc_xml = new XmlDocument();

		doc_xml.Load(reader);

		XmlElement root = doc_xml.DocumentElement;

		if(root == null)
			return;
		
        cLevelXmlData xml = new cLevelXmlData();
		XmlNodeList nodeList = root.ChildNodes;
        foreach (XmlNode node in nodeList)
        {
            switch (node.Name)
            {
                case "Object":
                    {
                            stLevelObjectData temp = new stLevelObjectData();
                            string tempstr = node["Name"].InnerText;

                            temp.m_sName = tempstr;
                            // The index is the object's 0-based position within this map: the
                            // first Object gets 0 and the second gets 1.
                            temp.m_iIndex = xml.m_LevelObjectData.Count;

                            // The element name is lower-case "path" here, while BaseObject uses
                            // "Path". XML names are case-sensitive.
                            tempstr = node["path"].InnerText;

                            temp.m_sPath=tempstr;

                            tempstr = node["XPosition"].InnerText;
                            // float.Parse uses the invariant culture, so the map files must use
                            // a dot as the decimal separator.
                            temp.m_vPos.x = float.Parse(tempstr, CultureInfo.InvariantCulture);
                            tempstr = node["YPosition"].InnerText;
                            temp.m_vPos.y = float.Parse(tempstr, CultureInfo.InvariantCulture);
                            tempstr = node["ZPosition"].InnerText;
                            temp.m_vPos.z = float.Parse(tempstr, CultureInfo.InvariantCulture);
                            tempstr = node["XScale"].InnerText;
                            temp.m_vScale.x = float.Parse(tempstr, CultureInfo.InvariantCulture);
                            tempstr = node["YScale"].InnerText;
                            temp.m_vScale.y = float.Parse(tempstr, CultureInfo.InvariantCulture);
                            tempstr = node["ZScale"].InnerText;
                            temp.m_vScale.z = float.Parse(tempstr, CultureInfo.InvariantCulture);

                            xml.m_LevelObjectData.Add(temp);
                    }
                    break;
            }
            
        }

       // The map is appended even when it holds no Object elements, so the level still counts it.
       background.m_LayerLevelData.Add(xml);

    }



    /// <summary>
    /// Builds one night-map stage from a 0-based map id. The increment makes id 0 read folder Map1,
    /// where the files are named map1 to mapN, N being GlobalGameData.iNightMapCount. The result
    /// goes under layer number 7. It replaces xmlstagedata and xmldata with new containers.
    /// </summary>
    public void LoadNightMapXml(int iMapID)
    {
        

        iMapID++;
        xmlstagedata = new cLayerStageBackXmlData();
        xmldata = new cLayerBackXmlData();
        xmldata.m_iLevelCount = GlobalGameData.GetInstance().iNightMapCount; 

        for (int k = 0; k < (int)xmldata.m_iLevelCount; k++)
        {
            layer = new cLayerLevelData();

            LoadNightLevelXml("LevelData/DataSheets/Layer5/NightMap/Map"+iMapID + "/map" + (k + 1), xmldata);
            
        }
        
        xmlstagedata.m_LevelXmlList.Add(xmldata);
        GlobalGameData.GetInstance().AddLayerLevelData(xmlstagedata, 7);

    }
    /// <summary>
    /// Same parsing as LoadLevelXml: each Object becomes a stLevelObjectData with a 0-based index,
    /// a position and a scale. The map is appended to the given level.
    /// </summary>
    private void LoadNightLevelXml(string name, cLayerBackXmlData background)
    {
        TextAsset m_TextAsset = Resources.Load(name) as TextAsset;

        TextReader m_TextReader = new StringReader(m_TextAsset.text);

        reader = new XmlTextReader(m_TextReader);

        reader.WhitespaceHandling = WhitespaceHandling.None;

        XmlDocument doc_xml = new XmlDocument();

        doc_xml.Load(reader);

        XmlElement root = doc_xml.DocumentElement;

        if (root == null)
            return;

        cLevelXmlData xml = new cLevelXmlData();
        XmlNodeList nodeList = root.ChildNodes;
        foreach (XmlNode node in nodeList)
        {
            switch (node.Name)
            {
                case "Object":
                    {
                        stLevelObjectData temp = new stLevelObjectData();
                        string tempstr = node["Name"].InnerText;

                        temp.m_sName = tempstr;
                        temp.m_iIndex = xml.m_LevelObjectData.Count;

                        tempstr = node["path"].InnerText;

                        temp.m_sPath = tempstr;

                        tempstr = node["XPosition"].InnerText;
                        temp.m_vPos.x = float.Parse(tempstr, CultureInfo.InvariantCulture);
                        tempstr = node["YPosition"].InnerText;
                        temp.m_vPos.y = float.Parse(tempstr, CultureInfo.InvariantCulture);
                        tempstr = node["ZPosition"].InnerText;
                        temp.m_vPos.z = float.Parse(tempstr, CultureInfo.InvariantCulture);
                        tempstr = node["XScale"].InnerText;
                        temp.m_vScale.x = float.Parse(tempstr, CultureInfo.InvariantCulture);
                        tempstr = node["YScale"].InnerText;
                        temp.m_vScale.y = float.Parse(tempstr, CultureInfo.InvariantCulture);
                        tempstr = node["ZScale"].InnerText;
                        temp.m_vScale.z = float.Parse(tempstr, CultureInfo.InvariantCulture);

                        xml.m_LevelObjectData.Add(temp);
                    }
                    break;
            }

        }

        background.m_LayerLevelData.Add(xml);

    }


    /// <summary>
    /// Unlike the other loaders, this one returns quietly when the asset is missing. It uses its
    /// own reader, not the shared field.
    /// </summary>
    private void LoadStringTable()
	{
		string name = "Documents/StringTable";
		
		TextAsset m_TextAsset = Resources.Load(name)as TextAsset;

        if(m_TextAsset == null)
            return;

		TextReader m_TextReader = new StringReader(m_TextAsset.text);
		
		XmlTextReader tableReader = new XmlTextReader(m_TextReader);	
		
		tableReader.WhitespaceHandling = WhitespaceHandling.None;
		
		XmlDocument doc_xml = new XmlDocument();
		
		doc_xml.Load(tableReader);
		
		XmlNode rootnode = doc_xml.DocumentElement;
		
		ChildStringElement(rootnode);
		
	}
	
	/// <summary>
	/// Every element that has attributes, at any depth and including the root, becomes a string
	/// entry. Attribute 0 is the index, 1 the text and 2 the button type. The entry is stored in
	/// cStringTable under its index.
	/// </summary>
	void ChildStringElement(XmlNode xnode)
    {
        
		XmlNode nextchild;
        if (xnode.NodeType == XmlNodeType.Element)
        {
            //Node Attribute
            XmlNamedNodeMap namednodemap1 = xnode.Attributes;
            if (namednodemap1.Count > 0)
            {
                stStringTable temp = new stStringTable();
               
                temp.m_iIndex = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                temp.m_sText = namednodemap1.Item(1).Value.ToString();
                temp.m_iButtonType = Convert.ToInt32(namednodemap1.Item(2).Value.ToString());

                cStringTable.GetInstance().AddString(temp.m_iIndex, temp);
            }
		}
		
		
		if (xnode.HasChildNodes)
        {
            for (nextchild = xnode.FirstChild; nextchild != null; nextchild = nextchild.NextSibling)
            {
                ChildStringElement(nextchild);
            }
        }
		
	} 	
	
	/// Sound Xml 로드 시작


    void LoadSoundXml()
    {
        string name = "Documents/SoundList";

        TextAsset m_TextAsset = Resources.Load(name)as TextAsset;

        TextReader m_TextReader = new StringReader(m_TextAsset.text);

        reader = new XmlTextReader(m_TextReader);

        reader.WhitespaceHandling = WhitespaceHandling.None;

        XmlDocument doc_xml = new XmlDocument();

        doc_xml.Load(reader);

        XmlNode rootnode = doc_xml.DocumentElement;

        ChildSoundElement(rootnode);
    }
	
	/// <summary>
	/// Every element that has attributes becomes a sound entry. Attribute 0 is the index and
	/// attribute 1 the file name, and the clip is loaded from Resources "Sound/Effect/" plus that
	/// name.
	/// </summary>
	void ChildSoundElement(XmlNode xnode)
    {
        
		XmlNode nextchild;
        if (xnode.NodeType == XmlNodeType.Element)
        {
            //Node Attribute
            XmlNamedNodeMap namednodemap1 = xnode.Attributes;
            if (namednodemap1.Count > 0)
            {
                stSoundList temp = new stSoundList();

                temp.m_iIndex = Convert.ToInt32(namednodemap1.Item(0).Value.ToString());
                temp.m_sFileName = namednodemap1.Item(1).Value.ToString();

                temp.m_stAudioClip = new stAudioClip();
                temp.m_stAudioClip.m_AudioClip = Resources.Load("Sound/Effect/"+temp.m_sFileName) as AudioClip;

                // When the clip is missing, the name is logged and this call returns. That entry
                // and its child elements are skipped, while the caller's loop goes on with the
                // next sibling.
                if (temp.m_stAudioClip.m_AudioClip == null)
                {
                    Debug.Log("Sound File Not Found     :      " + temp.m_sFileName);
                    return;
                }

                temp.m_stAudioClip.m_sAudioClipName = temp.m_sFileName;

                GlobalGameData.GetInstance().m_GameSoundList.Add(temp);
            }
		}
		
		
		if (xnode.HasChildNodes)
        {
            for (nextchild = xnode.FirstChild; nextchild != null; nextchild = nextchild.NextSibling)
            {
                ChildSoundElement(nextchild);
            }
        }
		
	}
		
	//// option xml 부분
	public string GetOptionXmlDataPath(string sFilename)
    {
        // Android and iPhone use persistentDataPath. Every other platform uses the TenBirdInfo
        // folder under dataPath. For example, "Option.xml" on Android becomes persistentDataPath +
        // "/Option.xml". The folder is not created here.
        if (Application.platform == RuntimePlatform.Android)
        {
            return Application.persistentDataPath + "/" + sFilename;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return Application.persistentDataPath + "/" + sFilename;
        }
        else
        {
            return Application.dataPath + "/TenBirdInfo/" + sFilename;
        }
    }

	/// <summary>
	/// Takes a full path and writes root/Option_Data with Play_Music, Play_Effect and Push_Option
	/// all set to "True". Any existing file at that path is replaced.
	/// </summary>
	public void CreateOptionXML(string xmlpath)
	{
		XmlTextWriter xtw = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8);
		xtw.Formatting = Formatting.Indented;

		//Write WriteStartDocument 
		xtw.WriteStartDocument();
		//<"Root">
		xtw.WriteStartElement("root");
		//<"Option_Data">
		xtw.WriteStartElement("Option_Data");
		//<"MusicOn">
		xtw.WriteStartElement("Play_Music");
		xtw.WriteString(System.Convert.ToString("True"));
		
		xtw.WriteEndElement();
		//</"MusicOn">
		
		//<"EffectOn">
		xtw.WriteStartElement("Play_Effect");
		xtw.WriteString(System.Convert.ToString("True"));
		
		xtw.WriteEndElement();
		//</"EffectOn">

		//<"PushOn">
		xtw.WriteStartElement("Push_Option");
		xtw.WriteString(System.Convert.ToString("True"));
		
		xtw.WriteEndElement();
		//</"PushOn">
		
		xtw.WriteEndElement();
		//</"Option_Data">
		
		//</"Root">
		xtw.WriteEndDocument();
		//Write WriteEndDocument 
		
		xtw.Close();
	}
	
	/// <summary>
	/// Takes a full path and rewrites the option file from the current flags, storing the same
	/// strings in m_stGameOption. Off is written as "false". ReadOptionXML treats anything other
	/// than exactly "True" as off.
	/// </summary>
	public void SaveOptionXML(string xmlpath)
	{
		XmlTextWriter xtw = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8);
		xtw.Formatting = Formatting.Indented;
		
		//Write WriteStartDocument 
		xtw.WriteStartDocument();
		//<"Root">
		xtw.WriteStartElement("root");
		
		//<"Option_Data">
		xtw.WriteStartElement("Option_Data");

		//<"MusicOn">
		xtw.WriteStartElement("Play_Music");
		if(GlobalGameData.GetInstance().m_bOptionMusic == true)
		{
			GlobalGameData.GetInstance().m_stGameOption.m_sMusic = "True";
			xtw.WriteString(System.Convert.ToString(GlobalGameData.GetInstance().m_stGameOption.m_sMusic));
		}
		else
		{
			GlobalGameData.GetInstance().m_stGameOption.m_sMusic = "false";
			xtw.WriteString(System.Convert.ToString(GlobalGameData.GetInstance().m_stGameOption.m_sMusic));
		}
		xtw.WriteEndElement();
		//</"MusicOn">
		
		//<"EffectOn">
		xtw.WriteStartElement("Play_Effect");
		if(GlobalGameData.GetInstance().m_bOptionEffect == true)
		{
			GlobalGameData.GetInstance().m_stGameOption.m_sEffect = "True";
			xtw.WriteString(System.Convert.ToString(GlobalGameData.GetInstance().m_stGameOption.m_sEffect));
		}
		else
		{
			GlobalGameData.GetInstance().m_stGameOption.m_sEffect = "false";
			xtw.WriteString(System.Convert.ToString(GlobalGameData.GetInstance().m_stGameOption.m_sEffect));
		}
		xtw.WriteEndElement();
		//</"EffectOn">

		//<"PushOn">
		xtw.WriteStartElement("Push_Option");
		if(GlobalGameData.GetInstance().m_bOptionPush == true)
		{
			// The push state is sent to the network only when the flag differs from its backup.
			// The backup is then updated, so saving again without a change sends nothing. The call
			// happens before this element's text is written.
			if(GlobalGameData.GetInstance().m_bOptionPush != GlobalGameData.GetInstance().m_bOptionPushBackup)
			{
				cGameNetwork.GetInstance().SetPushState("Y");
				GlobalGameData.GetInstance().m_bOptionPushBackup = true;
			}

			GlobalGameData.GetInstance().m_stGameOption.m_sPush = "True";
			xtw.WriteString(System.Convert.ToString(GlobalGameData.GetInstance().m_stGameOption.m_sPush));
		}
		else
		{
			if(GlobalGameData.GetInstance().m_bOptionPush != GlobalGameData.GetInstance().m_bOptionPushBackup)
			{
				cGameNetwork.GetInstance().SetPushState("N");
				GlobalGameData.GetInstance().m_bOptionPushBackup = false;
			}
			
			GlobalGameData.GetInstance().m_stGameOption.m_sPush = "false";
			xtw.WriteString(System.Convert.ToString(GlobalGameData.GetInstance().m_stGameOption.m_sPush));
		}
		xtw.WriteEndElement();
		//</"PushOn">

		xtw.WriteEndElement();
		//</"Option_Data">

		//</"Root">
		xtw.WriteEndDocument();
		//Write WriteEndDocument 
		
		xtw.Close();
	}
	
	/// <summary>
	/// Needs the file to exist, because XmlDocument.Load throws otherwise; InitXmlData creates it
	/// first. Each Option_Data must contain all three elements. A value counts as on only when its
	/// text is exactly "True". It returns true after reading.
	/// </summary>
	public bool ReadOptionXML(string xmlpath)
    {
        XmlDocument doc_xml = new XmlDocument();
        doc_xml.Load(xmlpath);
        
        XmlElement root = doc_xml.DocumentElement;
        
        if (root == null)
            return false;
        
        XmlNodeList nodeList = root.ChildNodes;
        foreach (XmlNode node in nodeList)
        {
            switch (node.Name)
            {
                case "Option_Data":
                    {
				if(node["Play_Music"].InnerText.ToString() =="True")
                {
					GlobalGameData.GetInstance().m_stGameOption.m_sMusic = "True";
					GlobalGameData.GetInstance().m_bOptionMusic = true;
                }
                else
                {
					GlobalGameData.GetInstance().m_stGameOption.m_sMusic = "False";
					GlobalGameData.GetInstance().m_bOptionMusic = false;
                }

				if(node["Play_Effect"].InnerText.ToString() =="True")
                {
					GlobalGameData.GetInstance().m_stGameOption.m_sEffect = "True";
					GlobalGameData.GetInstance().m_bOptionEffect = true;
                }
                else
                {
					GlobalGameData.GetInstance().m_stGameOption.m_sEffect = "False";
					GlobalGameData.GetInstance().m_bOptionEffect = false;
                }

				if(node["Push_Option"].InnerText.ToString() =="True")
                {
					GlobalGameData.GetInstance().m_stGameOption.m_sPush = "True";
					GlobalGameData.GetInstance().m_bOptionPush = true;
					// The push backup is set equal to the value read, so the next SaveOptionXML
					// contacts the network only after the player changes the setting.
					GlobalGameData.GetInstance().m_bOptionPushBackup = true;
                }
                else
                {
					GlobalGameData.GetInstance().m_stGameOption.m_sPush = "False";
					GlobalGameData.GetInstance().m_bOptionPush = false;
					GlobalGameData.GetInstance().m_bOptionPushBackup = false;
                }
			}
				break;
		}
	}
        
        return true;
    }
	
	/// <summary>
	/// Takes a full path and writes a login file whose KakaoLogin element is "False".
	/// </summary>
	public void CreateKakaoXML(string xmlpath)
	{
		XmlTextWriter xtw = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8);
		xtw.Formatting = Formatting.Indented;
		
		//Write WriteStartDocument 
		xtw.WriteStartDocument();
		//<"Root">
		xtw.WriteStartElement("root");
		//<"Kakao_Data">
		xtw.WriteStartElement("Kakao_Data");
		//<"KakaoLogin">
		xtw.WriteStartElement("KakaoLogin");

		xtw.WriteString(System.Convert.ToString("False"));
		
		xtw.WriteEndElement();
		//</"KakaoLogin">
		

		xtw.WriteEndElement();
		//</"Kakao_Data">
		
		//</"Root">
		xtw.WriteEndDocument();
		//Write WriteEndDocument 
		
		xtw.Close();
	}
	
	/// <summary>
	/// Takes a full path and writes "True" or "False" from GlobalGameData.bKakaoLogin.
	/// </summary>
	public void SaveKakaoXML(string xmlpath)
	{
		XmlTextWriter xtw = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8);
		xtw.Formatting = Formatting.Indented;
		
		//Write WriteStartDocument 
		xtw.WriteStartDocument();
		//<"Root">
		xtw.WriteStartElement("root");
		
		//<"Kakao_Data">
		xtw.WriteStartElement("Kakao_Data");
		
		//<"KakaoLogin">
		xtw.WriteStartElement("KakaoLogin");

		if(GlobalGameData.GetInstance().bKakaoLogin == true)
		{
			xtw.WriteString(System.Convert.ToString("True"));
		}
		else
		{
			xtw.WriteString(System.Convert.ToString("False"));
			
		}
		xtw.WriteEndElement();

		xtw.WriteEndElement();
		//</"Kakao_Data">
		
		//</"Root">
		xtw.WriteEndDocument();
		//Write WriteEndDocument 
		
		xtw.Close();
	}
	
	/// <summary>
	/// Takes a full path. The flag becomes true only when the KakaoLogin text is exactly "True".
	/// The file must exist for Load to succeed.
	/// </summary>
	public bool ReadKakaoXML(string xmlpath)
	{
		XmlDocument doc_xml = new XmlDocument();
		doc_xml.Load(xmlpath);
		
		XmlElement root = doc_xml.DocumentElement;
		
		if(root == null)
			return false;
		
		XmlNodeList nodeList = root.ChildNodes;
		foreach (XmlNode node in nodeList)
		{
			switch (node.Name)
			{
			case "Kakao_Data":
			{

				if(node["KakaoLogin"].InnerText.ToString() =="True")
				{
					GlobalGameData.GetInstance().bKakaoLogin = true;
				}		
				else
				{
					GlobalGameData.GetInstance().bKakaoLogin = false;
				}
			}
				break;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Unlike most create methods, this one takes a file name and resolves it through
	/// GetOptionXmlDataPath. The content is always "True"; IsExistTutorialFile checks only whether
	/// Tutorial.xml exists.
	/// </summary>
	public void CreateTutorialXML(string xmlpath)
	{
				XmlTextWriter xtw = new XmlTextWriter(GetOptionXmlDataPath(xmlpath), System.Text.Encoding.UTF8);
				xtw.Formatting = Formatting.Indented;

				//Write WriteStartDocument 
				xtw.WriteStartDocument();
				//<"Root">
				xtw.WriteStartElement("root");
				//<"Tutorial_Data">
				xtw.WriteStartElement("Tutorial_Data");
				//<"Tutorial">
				xtw.WriteStartElement("Tutorial");
				xtw.WriteString("True");
		
				xtw.WriteEndElement();
				//</"Tutorial">
		xtw.WriteEndElement();
				//</"Tutorial_Data">
		
				//</"Root">
				xtw.WriteEndDocument();
				//Write WriteEndDocument 
		
				xtw.Close();
	}
	
	/// <summary>
	/// Takes a full path and writes the same fixed content as CreateTutorialXML.
	/// </summary>
	public void SaveTutorialXML(string xmlpath)
	{
		XmlTextWriter xtw = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8);
		xtw.Formatting = Formatting.Indented;
		
		//Write WriteStartDocument 
		xtw.WriteStartDocument();
		//<"Root">
		xtw.WriteStartElement("root");
		
		//<"Tutorial_Data">
		xtw.WriteStartElement("Tutorial_Data");
		
		//<"Tutorial">
		xtw.WriteStartElement("Tutorial");

		xtw.WriteString(System.Convert.ToString("True"));
		
		xtw.WriteEndElement();

		xtw.WriteEndElement();
		//</"Tutorial_Data">
		
		//</"Root">
		xtw.WriteEndDocument();
		//Write WriteEndDocument 
		
		xtw.Close();
	}

	/// <summary>
	/// Looks for Tutorial.xml in the option folder. InitXmlData turns its presence into
	/// m_bExistTutorial = false.
	/// </summary>
	public bool IsExistTutorialFile()
	{
		bool bKakaoExist = File.Exists(GetOptionXmlDataPath("Tutorial.xml"));

		return bKakaoExist;
	}

	/// <summary>
	/// Takes a full path and writes an empty root element. WriteEndDocument closes the open root.
	/// </summary>
	public void CreateSendWingAbleXML(string xmlpath)
	{
		
		XmlTextWriter xtw = new XmlTextWriter(xmlpath, System.Text.Encoding.UTF8);
		xtw.Formatting = Formatting.Indented;
		
		//Write WriteStartDocument 
		xtw.WriteStartDocument();
		//<"Root">
		xtw.WriteStartElement("root");
		
		xtw.WriteEndDocument();
		//Write WriteEndDocument 
		
		xtw.Close();
	}
	
	/// <summary>
	/// Takes a file name. If the file is missing, an empty one is created, and then the file is
	/// written again from the ranking list.
	/// </summary>
	public void SaveSendWingAbleXML(string xmlpath)
	{
		bool bKakaoExist = File.Exists(GetOptionXmlDataPath(xmlpath));
		
		if (bKakaoExist == false)
		{
			CreateSendWingAbleXML(GetOptionXmlDataPath(xmlpath));
		}
		
		XmlTextWriter xtw = new XmlTextWriter(GetOptionXmlDataPath(xmlpath), System.Text.Encoding.UTF8);
		xtw.Formatting = Formatting.Indented;
		
		//Write WriteStartDocument 
		xtw.WriteStartDocument();
		//<"Root">
		xtw.WriteStartElement("root");
		
		// Each ranking entry with a send time that is neither null nor "0" gets a SendWing_Data
		// record with its member id and time. "0" marks an entry with no pending time and is not
		// written.
		for (int i = 0; i < GlobalGameData.GetInstance().m_lRankingList.Count; i++)
		{
			if (GlobalGameData.GetInstance().m_lRankingList[i].m_sSendWingAlbeTime != null)
			{
				if (GlobalGameData.GetInstance().m_lRankingList[i].m_sSendWingAlbeTime != "0")
				{
					xtw.WriteStartElement("SendWing_Data");
					xtw.WriteStartElement("MemberID");
					xtw.WriteString(GlobalGameData.GetInstance().m_lRankingList[i].m_sMemberID);
					xtw.WriteEndElement();
					xtw.WriteStartElement("SendTime");
					xtw.WriteString(GlobalGameData.GetInstance().m_lRankingList[i].m_sSendWingAlbeTime);
					xtw.WriteEndElement();
					xtw.WriteEndElement();
				}
			}
		}
		xtw.WriteEndDocument();
		//Write WriteEndDocument 
		
		xtw.Close();
	}
	
	/// <summary>
	/// Takes a full path. A missing file is created empty and the method returns false. Otherwise
	/// each SendWing_Data record is matched to the first ranking entry with the same member id, and
	/// records for other ids are skipped.
	/// </summary>
	public bool ReadSendWingAbleXML(string xmlpath)
	{
		bool bSendWingFile = File.Exists(xmlpath);
		
		if(bSendWingFile == false)
		{
			CreateSendWingAbleXML(xmlpath);
			return false;
		}
		
		XmlDocument doc_xml = new XmlDocument();
		doc_xml.Load(xmlpath);
		
		XmlElement root = doc_xml.DocumentElement;
		
		if(root == null)
			return false;
		
		XmlNodeList nodeList = root.ChildNodes;
		foreach (XmlNode node in nodeList)
		{
			switch (node.Name)
			{
			case "SendWing_Data":
			{
				
				string sMemberID = node["MemberID"].InnerText.ToString();
				
				for(int i=0; i<GlobalGameData.GetInstance().m_lRankingList.Count;i++)
				{
					stRankingInfo temp = GlobalGameData.GetInstance().m_lRankingList[i];
					if(temp.m_sMemberID.ToString() == sMemberID)
					{
						long currTime = ((long)System.Convert.ToDouble(TimeManager.GetCurrentTimestamp()));
						string sendTime = node["SendTime"].InnerText.ToString();
						
						stRankingInfo NewTemp = GlobalGameData.GetInstance().m_lRankingList[i];
						long lSendTime = ((long)System.Convert.ToDouble(sendTime));
						
						
						// For example, with now = 1000 a stored 900 has passed and the entry
						// becomes "0", while a stored 1200 is kept as "1200". The changed entry is
						// written back into the list by index.
						if(currTime > lSendTime)
						{
							NewTemp.m_sSendWingAlbeTime = "0";
							GlobalGameData.GetInstance().m_lRankingList[i] = NewTemp;
						}
						else
						{
							NewTemp.m_sSendWingAlbeTime = sendTime;
							GlobalGameData.GetInstance().m_lRankingList[i] = NewTemp;
						}
						
						break;
					}
				}
			}
				break;
			}
		}
		
		return true;
	}


    /// <summary>
    /// Each Object child adds a base object with its Name, Path and Count to m_oBaseObjectInfoList.
    /// The list is appended to, not cleared, so each call adds the entries again.
    /// </summary>
    public void LoadBaseObjectXml()
    {
        string name = "Documents/BaseObject";

        TextAsset m_TextAsset = Resources.Load(name) as TextAsset;

        TextReader m_TextReader = new StringReader(m_TextAsset.text);

        reader = new XmlTextReader(m_TextReader);

        reader.WhitespaceHandling = WhitespaceHandling.None;

        XmlDocument doc_xml = new XmlDocument();

        doc_xml.Load(reader);

        XmlElement root = doc_xml.DocumentElement;

        if (root == null)
            return;

        XmlNodeList nodeList = root.ChildNodes;
        foreach (XmlNode node in nodeList)
        {
            switch (node.Name)
            {
                case "Object":
                    {
                        stBaseObjectInfo temp = new stBaseObjectInfo();
                        temp.m_sName = node["Name"].InnerText.ToString();

                        temp.m_sPath = node["Path"].InnerText.ToString();

                        temp.m_iCount = Convert.ToInt32(node["Count"].InnerText.ToString());
                        GlobalGameData.GetInstance().m_oBaseObjectInfoList.Add(temp);
                    }

                    break;
            }
        }
	}

	/// <summary>
	/// Deletes the login and agreement files so that the next start asks again, resets the
	/// per-session values (the options are read back from Option.xml) and sends the player to the
	/// login scene.
	/// </summary>
	public void LogOutKakao()
	{
		
		bool bKakaoExist = File.Exists(GetOptionXmlDataPath("KakaoLogin.xml"));
		
		if (bKakaoExist == true)
		{
			File.Delete(GetOptionXmlDataPath("KakaoLogin.xml"));
		}
		bKakaoExist = File.Exists(GetOptionXmlDataPath("Agreement.xml"));
		if (bKakaoExist == true)
		{
			File.Delete(GetOptionXmlDataPath("Agreement.xml"));
		}
		// The reset runs before the options are read, so the values read from Option.xml replace
		// the reset ones.
		GlobalGameData.GetInstance().InitVariable();
		ReadOptionXML(GetOptionXmlDataPath("Option.xml"));
		SceneManager.GetInstance().NextScene = "Scene_Login";
	}

	/// <summary>
	/// Deletes all five local files. Nothing in memory is reset and the scene does not change. On
	/// the next InitXmlData, Option.xml is written again with every option "True".
	/// </summary>
	public void MemberOut()
	{
		bool bKakaoExist = File.Exists(GetOptionXmlDataPath("KakaoLogin.xml"));
		if (bKakaoExist == true)
		{
			File.Delete(GetOptionXmlDataPath("KakaoLogin.xml"));
		}
		bKakaoExist = File.Exists(GetOptionXmlDataPath("Agreement.xml"));
		if (bKakaoExist == true)
		{
			File.Delete(GetOptionXmlDataPath("Agreement.xml"));
		}

		bKakaoExist = File.Exists(GetOptionXmlDataPath("SendWingTable.xml"));
		if (bKakaoExist == true)
		{
			File.Delete(GetOptionXmlDataPath("SendWingTable.xml"));
		}

		bKakaoExist = File.Exists(GetOptionXmlDataPath("Tutorial.xml"));
		if (bKakaoExist == true)
		{
			File.Delete(GetOptionXmlDataPath("Tutorial.xml"));
		}

		bKakaoExist = File.Exists(GetOptionXmlDataPath("Option.xml"));
		if (bKakaoExist == true)
		{
			File.Delete(GetOptionXmlDataPath("Option.xml"));
		}

	}
	/// <summary>
	/// True when Agreement.xml exists in the option folder; its content is never read.
	/// </summary>
	bool IsExistAgreeFile()
	{
		bool bKakaoExist = File.Exists(GetOptionXmlDataPath("Agreement.xml"));
		
		
		return bKakaoExist;
	}

	/// <summary>
	/// Takes a file name and resolves it through GetOptionXmlDataPath. It writes a fixed record
	/// whose MemberID text is "True". IsExistAgreeFile finds the file only if the name given is
	/// "Agreement.xml".
	/// </summary>
	public void CreateAgreement(string xmlpath)
	{
		
		XmlTextWriter xtw = new XmlTextWriter(GetOptionXmlDataPath(xmlpath), System.Text.Encoding.UTF8);
		xtw.Formatting = Formatting.Indented;
		
		//Write WriteStartDocument 
		xtw.WriteStartDocument();
		//<"Root">
		xtw.WriteStartElement("root");
		xtw.WriteStartElement("Agreement_Data");
		xtw.WriteStartElement("MemberID");
		xtw.WriteString("True");
		
		xtw.WriteEndElement();
		
		xtw.WriteEndElement();
		xtw.WriteEndDocument();
		//Write WriteEndDocument 
		
		xtw.Close();
	}


}

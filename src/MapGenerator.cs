/*
 * Manages the objects placed under the scene GameObject named "object" and exports them to XML.
 * Start loads a coin prefab and finds that parent; ClearGen and AddObject both depend on those two
 * references, so they must run after Start. SaveXml walks the direct children whose tag contains
 * "DataSheets/" and writes their name, path, position and scale to a numbered map file. A single
 * instance is reached through Instance, which creates one if none exists.
 */
using UnityEngine;

using System.Xml;
using System.Text;

public class MapGenerator : MonoBehaviour {

	/// <summary>
	/// The next map file number, starting at 1, so saves produce map1.xml, map2.xml and so on
	/// during one run.
	/// </summary>
	private int nIndex = 1;
	private static MapGenerator _instance;

	public static MapGenerator Instance {
		get {
			// Looks for an existing component first; only when none is found does it create a
			// GameObject, attach the component and keep it across scene loads.
			if (!_instance) {
				_instance = FindObjectOfType(typeof(MapGenerator)) as MapGenerator;
				if (!_instance) {
					var obj = new GameObject();
					obj.name = "MapGenerator";
					_instance = obj.AddComponent(typeof(MapGenerator)) as MapGenerator;
					DontDestroyOnLoad(_instance);
				}
			}
			
			return _instance;
		} 
	}

	private GameObject res;
	private GameObject objobj;

	private int nOldPos;
	private float nOldDrawX;

	// Use this for initialization
	
	void Awake() {
	}

	void OnDestroy()
	{
	}

	void Start ()
	{
		res = (GameObject)Resources.Load("LevelData/Coin/Default");
		objobj = GameObject.Find("object");
	}
	
	void Update () 
	{
	}

	void ClearGen()
	{
		// GetComponentsInChildren includes the parent's own transform, and the name check skips
		// it. Any descendant also named "object" is kept too.
		Transform[] lstraChild = objobj.gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform child in lstraChild)
		{
			if(child.name == "object")
				continue;
			Destroy(child.gameObject);
		}
	}

	void AddObject(float nX, float nY)
	{
		GameObject rGen = (GameObject)Instantiate (res);

		rGen.transform.parent = objobj.transform;
		
		Vector3 vPos;
		vPos.x = nX;
		vPos.y = nY;
		vPos.z = 0.0f;

		Vector3 vScale;
		// Every added coin gets a local scale of 200 by 200 with z 0, placed relative to the
		// "object" parent.
		vScale.x = 200.0f;
		vScale.y = 200.0f;
		vScale.z = 0.0f;

		rGen.transform.name = "Default";
		rGen.transform.localPosition = vPos;
		rGen.transform.localScale = vScale;
	}

	void SaveXml()
	{
		string strFilePath = "D:/1.Project/3.Mobile/1.Flying/source/trunk/client/Unity3D/Assets/Resources/LevelData/DataSheets/Layer5/test/GEN/map"+ nIndex.ToString() +".xml";
		// The counter advances before the file is written, so each call uses up a number even if
		// writing fails.
		nIndex++;
		string strLocalPath = strFilePath;
		
		// false means no UTF-8 byte order mark is written at the start of the file.
		Encoding encoding = new UTF8Encoding(false);
		XmlWriterSettings settings = new XmlWriterSettings();
		settings.Indent = true;
		settings.Encoding = encoding;
		
		XmlTextWriter textWriter = new XmlTextWriter(strLocalPath, encoding);
		
		if( textWriter == null )
		{
			Debug.Log("[[[[textWriter Create Error]]]]]");
		}
		
		textWriter.Formatting = Formatting.Indented;
		
		
		textWriter.WriteStartDocument();
		textWriter.WriteStartElement("SceneData");
		GameObject rParent = GameObject.Find("object");
		Transform[] lstraChild = rParent.gameObject.GetComponentsInChildren<Transform>();
		
		foreach(Transform rChild in lstraChild)
		{
			string strChildName = rChild.name;
			if(rChild.tag.Contains("DataSheets/"))
			{
				// Only direct children of "object" are exported; deeper tagged descendants are
				// skipped.
				if(rChild.transform.parent.gameObject.name != "object")
				{
					continue;
				}	

				// Drops the first 11 characters, the length of "DataSheets/", so
				// "DataSheets/Coin/Default" becomes "Coin/Default". This is correct only when the
				// tag begins with that prefix.
				string strTag = rChild.tag.Remove(0,11);

				textWriter.WriteStartElement("Object");

				textWriter.WriteStartElement("Name");
				textWriter.WriteString(System.Convert.ToString(rChild.name));
				textWriter.WriteEndElement();
				
				textWriter.WriteStartElement("path");
				textWriter.WriteString(System.Convert.ToString(strTag));
				textWriter.WriteEndElement();
				
				textWriter.WriteStartElement("XPosition");
				// X and Y are rounded to whole units and Z to one decimal. Math.Round rounds
				// halves to even, so 12.5 gives "12" and 13.5 gives "14".
				textWriter.WriteString(System.Math.Round(rChild.transform.localPosition.x,0).ToString());
				textWriter.WriteEndElement();
				
				textWriter.WriteStartElement("YPosition");
				textWriter.WriteString(System.Math.Round(rChild.transform.localPosition.y,0).ToString());
				textWriter.WriteEndElement();
				
				textWriter.WriteStartElement("ZPosition");
				textWriter.WriteString(System.Math.Round(rChild.transform.localPosition.z,1).ToString());
				textWriter.WriteEndElement();
				
				textWriter.WriteStartElement("XScale");
				textWriter.WriteString(System.Math.Round(rChild.transform.localScale.x,0).ToString());
				textWriter.WriteEndElement();
				
				textWriter.WriteStartElement("YScale");
				textWriter.WriteString(System.Math.Round(rChild.transform.localScale.y,0).ToString());
				textWriter.WriteEndElement();
				
				textWriter.WriteStartElement("ZScale");
				textWriter.WriteString(System.Math.Round(rChild.transform.localScale.z,1).ToString());
				textWriter.WriteEndElement();
				
				textWriter.WriteEndElement();
			}
		}
		
		textWriter.Flush();
		textWriter.Close();
	}
}

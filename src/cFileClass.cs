/*
 * Lazily created singleton, not a MonoBehaviour, that clones prefabs from Resources and builds
 * platform-dependent paths for the user, option and log XML files. Callers take the shared object
 * from GetInstance, then use LoadPrefabData to get a fresh clone, or null when the resource is
 * missing.
 */
using UnityEngine;

public class cFileClass
{
	private static cFileClass _instance = null;
	
	/// <summary>
	/// Creates the shared instance on the first call and returns that same object on later calls.
	/// </summary>
	public static cFileClass GetInstance( )
    {
		if( _instance == null ) {
			_instance = new cFileClass();
		}
		return _instance;
	}

	private static string		m_sReturnPath;

	void Awake( )
	{
	}

	void Start ()
	{	
	}

	/// <summary>
	/// Loads the named prefab from a Resources folder and returns a new clone, or null when nothing
	/// is found at that path.
	/// </summary>
	public GameObject LoadPrefabData( string Filename, Vector3 vscale )
	{
		GameObject dsmObj = (GameObject)Resources.Load(Filename);
		
		if( dsmObj == null ) {
			return null;}
		// A zero scale vector means keep the prefab's own scale. The scale is set on the clone
		// after cloning.
		GameObject newObj = (GameObject)GameObject.Instantiate(dsmObj);
		if(vscale.x != 0 || vscale.y != 0 || vscale.z != 0)
		newObj.transform.localScale = new Vector3( vscale.x, vscale.y, vscale.z);
		
		return newObj;
	}

	/// <summary>
	/// Same as the scaled overload, but the clone always keeps the prefab's own scale.
	/// </summary>
	public GameObject LoadPrefabData( string Filename )
	{
		GameObject dsmObj = (GameObject)Resources.Load(Filename);
		
		if( dsmObj == null ) {
			return null;}
		return (GameObject)GameObject.Instantiate(dsmObj);
	}

	public GameObject GetPrefabData(  )
	{
		GameObject tempObj = null;
		return tempObj;
	}

	/// <summary>
	/// On Android and iOS the file lives in persistentDataPath; on every other platform it sits two
	/// directories above Application.dataPath.
	/// </summary>
	public string GetUserXmlDataPath( )
	{
		if (Application.platform == RuntimePlatform.Android)
			return Application.persistentDataPath + "/CardUserInfo.xml";
		else if (Application.platform == RuntimePlatform.IPhonePlayer) 
			return Application.persistentDataPath + "/CardUserInfo.xml"; 
		else
			return Application.dataPath + "/../../CardUserInfo.xml";
	}

	/// <summary>
	/// Same platform rule as GetUserXmlDataPath, applied to the option file.
	/// </summary>
	public string GetOptionXmlDataPath()
	{

		if (Application.platform == RuntimePlatform.Android)
						return Application.persistentDataPath + "/CardOptionInfo.xml";
				else if (Application.platform == RuntimePlatform.IPhonePlayer) 
					return Application.persistentDataPath + "/CardOptionInfo.xml"; 
				else
						return Application.dataPath + "/../../CardOptionInfo.xml";
	}

	/// <summary>
	/// Same platform rule as GetUserXmlDataPath, applied to the log file.
	/// </summary>
	public string GetUserXmlLogDataPath()
	{
		if (Application.platform == RuntimePlatform.Android)
			return Application.persistentDataPath + "/CardLog.xml";
		else if (Application.platform == RuntimePlatform.IPhonePlayer) 
			return Application.persistentDataPath + "/CardLog.xml"; 
		else
			return Application.dataPath + "/../../CardLog.xml";
	}
}

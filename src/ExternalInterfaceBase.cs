/*
 * Defines the plugin contract, a single request that takes a JSON string. Its Android version
 * forwards the string to a Java method on the current Unity activity.
 */
using UnityEngine;

/// <summary>
/// 외부 인터페이스 베이스 객체.
/// </summary>
public abstract class ExternalInterfaceBase : ScriptableObject
{
	public abstract void request(string strJSON);
}

/// <summary>
/// Android 외부 인터페이스 객체.
/// </summary>
public class ExternalInterface_Android : ExternalInterfaceBase
{
	public AndroidJavaObject activity; //OnUnityExternalInterface
	public ExternalInterface_Android()
	{
		// The activity is looked up once, when the instance is created, and reused for every
		// request.
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = player.GetStatic<AndroidJavaObject>("currentActivity");
	}

	override public void request(string strJSON)
	{
        Debug.Log("Call OnUnityExternalInterface ");
        activity.Call("OnUnityExternalInterface", strJSON);
        Debug.Log(activity.ToString());
    }
}

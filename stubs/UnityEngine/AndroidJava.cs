// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass/AndroidJavaObject, the bridge to the
// device's Java side, and behind it the device: the activity's OnUnityExternalInterface takes the
// game's JSON commands (src/ExternalInterface.cs). "Init" sets up the store's billing and
// registers the device for push messages; "Purchase" goes to the store. The device answers as its
// Java side does, with UnitySendMessage to the "ExternalInterface" object, delivered on the next
// frame: the push key through _ExternalPushKeyRegistration, a purchase through
// _ExternalBillingFail (cancelled, unpaid) or, only when a test sets StorePaysForTests, through
// _ExternalBillingComplete with the store's receipt.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using LitJson;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // Tests only: the store takes the payment instead of the user cancelling it.
        public static bool StorePaysForTests = false;

        internal string m_strClassName;

        internal AndroidJavaObject(string className)
        {
            m_strClassName = className;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Debug.Log("[AndroidJava] " + m_strClassName + "." + fieldName);
            if (m_strClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
            {
                return (FieldType)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            }
            return default(FieldType);
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("[AndroidJava] " + m_strClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "OnUnityExternalInterface" && args.Length == 1)
            {
                AndroidDevice.OnUnityExternalInterface((string)args[0]);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
            Debug.Log("[AndroidJava] class " + className);
        }
    }

    // The device behind the bridge: its store billing and its push registration.
    internal static class AndroidDevice
    {
        static string s_strPushKey;

        internal static void OnUnityExternalInterface(string strJSON)
        {
            JsonData hCommand = JsonMapper.ToObject(strJSON);
            string strType = (string)hCommand["m_strType"];
            if (strType == "Init")
            {
                if (s_strPushKey == null)
                {
                    s_strPushKey = Guid.NewGuid().ToString("N");
                }
                UnitySendMessage("ExternalInterface", "_ExternalPushKeyRegistration", s_strPushKey);
            }
            else if (strType == "Purchase")
            {
                Purchase((string)hCommand["m_strSKU"], (string)hCommand["m_strPayload"]);
            }
        }

        static void Purchase(string strSKU, string strPayload)
        {
            if (!AndroidJavaObject.StorePaysForTests)
            {
                UnitySendMessage("ExternalInterface", "_ExternalBillingFail", "User canceled");
                return;
            }

            JsonData hReceipt = new JsonData();
            hReceipt["orderId"] = Guid.NewGuid().ToString("N");
            hReceipt["productId"] = strSKU;
            hReceipt["purchaseTime"] = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
            hReceipt["purchaseState"] = 0;
            hReceipt["developerPayload"] = strPayload;
            string strReceipt = hReceipt.ToJson();

            JsonData hResult = new JsonData();
            hResult["m_strType"] = "1";
            hResult["m_strItem"] = strSKU;
            hResult["m_strPayload"] = strPayload;
            hResult["m_strReceipt"] = strReceipt;
            using (SHA256 hSHA = SHA256.Create())
            {
                hResult["m_strSignature"] = Convert.ToBase64String(hSHA.ComputeHash(Encoding.UTF8.GetBytes(strReceipt)));
            }
            UnitySendMessage("ExternalInterface", "_ExternalBillingComplete", hResult.ToJson());
        }

        // Unity hands a message from the Java side to the named object on the main thread, in the
        // next frame; here a coroutine of that object's first behaviour waits the frame.
        static void UnitySendMessage(string strObject, string strMethod, string strMessage)
        {
            Debug.Log("[AndroidJava] UnitySendMessage " + strObject + "." + strMethod + "(" + strMessage + ")");
            GameObject hObject = GameObject.Find(strObject);
            MonoBehaviour hBehaviour = hObject == null ? null : hObject.GetComponent<MonoBehaviour>();
            if (hBehaviour == null)
            {
                Debug.Log("[AndroidJava] no receiver " + strObject);
                return;
            }
            hBehaviour.StartCoroutine(Deliver(hObject, strMethod, strMessage));
        }

        static IEnumerator Deliver(GameObject hObject, string strMethod, string strMessage)
        {
            yield return null;
            hObject.SendMessage(strMethod, strMessage);
        }
    }
}

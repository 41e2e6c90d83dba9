// Stand-in for the Unity engine (UnityEngine): the player loop. It keeps the scene's objects, runs
// one frame at a time (Start, FixedUpdate, trigger contacts, Update, coroutines, LateUpdate,
// OnGUI, end-of-frame destroys, scene loads) and sends the engine's messages by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static List<GameObject> s_listObjects = new List<GameObject>();
        static List<MonoBehaviour> s_listBehaviours = new List<MonoBehaviour>();
        static List<Object> s_listDestroy = new List<Object>();
        static List<KeyValuePair<string, AsyncOperation>> s_listSceneLoads = new List<KeyValuePair<string, AsyncOperation>>();
        static Dictionary<long, KeyValuePair<Collider, Collider>> s_dicContacts = new Dictionary<long, KeyValuePair<Collider, Collider>>();
        static Dictionary<string, Type> s_dicTypes = new Dictionary<string, Type>();
        static Dictionary<Type, Dictionary<string, MethodInfo>> s_dicMethods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static int s_iNextColliderId;

        [ThreadStatic]
        internal static GameObject s_hConstructingFor;

        // Builds a scene's start objects; set by the Player. The scene names, in build order.
        public static Action<string> SceneBuilder;
        // Called when a component is put on a placeholder, before its Awake: the Player fills the
        // inspector slots the scene or prefab held.
        public static Action<Component> PlaceholderComponentAdded;
        public static string[] SceneNames = new string[0];
        public static string LoadedLevelName = "";
        public static bool QuitRequested;

        public static int LoadedLevelIndex
        {
            get { return Array.IndexOf(SceneNames, LoadedLevelName); }
        }

        internal static string SceneName(int index)
        {
            return index >= 0 && index < SceneNames.Length ? SceneNames[index] : "";
        }

        internal static void Register(GameObject hObject)
        {
            s_listObjects.Add(hObject);
        }

        // The live objects that belong to the scene (not prefab templates).
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject hObject in s_listObjects.ToArray())
            {
                if (!hObject.m_bDestroyed && !hObject.transform.root.gameObject.m_bTemplate)
                    yield return hObject;
            }
        }

        // The scene's root objects, in the order they were made.
        internal static IEnumerable<GameObject> Roots()
        {
            foreach (GameObject hObject in SceneObjects())
            {
                if (hObject.transform.m_hParent == null)
                    yield return hObject;
            }
        }

        // An active object by name or path; else a placeholder made earlier for that name.
        internal static GameObject FindInScene(string strName)
        {
            return FindInScene(strName, false);
        }

        // With bAny, an inactive object of that name or path serves too (the host's look-ups).
        internal static GameObject FindInScene(string strName, bool bAny)
        {
            bool bRooted = strName.StartsWith("/");
            string[] arrParts = strName.Trim('/').Split('/');
            GameObject hPlaceholder = null;
            foreach (GameObject hObject in SceneObjects())
            {
                if (!Matches(hObject.transform, arrParts, bRooted))
                    continue;
                if (hObject.activeInHierarchy)
                    return hObject;
                // Unlike GameObject.Find, which only returns active objects, an inactive match can
                // come back here: a placeholder, or with bAny any object of that name or path.
                if (hPlaceholder == null && (hObject.m_bPlaceholder || bAny))
                    hPlaceholder = hObject;
            }
            return hPlaceholder;
        }

        internal static bool Matches(Transform hTransform, string[] arrParts, bool bRooted)
        {
            for (int i = arrParts.Length - 1; i >= 0; i--)
            {
                if (hTransform == null || hTransform.name != arrParts[i])
                    return false;
                hTransform = hTransform.parent;
            }
            return !bRooted || hTransform == null;
        }

        internal static Type FindType(string strName)
        {
            Type hType;
            if (s_dicTypes.TryGetValue(strName, out hType))
                return hType;
            foreach (Assembly hAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                hType = hAssembly.GetType(strName) ?? hAssembly.GetType("UnityEngine." + strName);
                if (hType != null && typeof(Component).IsAssignableFrom(hType))
                    break;
                hType = null;
            }
            s_dicTypes[strName] = hType;
            return hType;
        }

        internal static Component AddComponent(GameObject hObject, Type hType)
        {
            if (hType == null || !typeof(Component).IsAssignableFrom(hType) || hType == typeof(Transform))
                return null;
            Component hComponent;
            GameObject hPrevious = s_hConstructingFor;
            s_hConstructingFor = hObject;
            try
            {
                hComponent = (Component)Activator.CreateInstance(hType, true);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            finally
            {
                s_hConstructingFor = hPrevious;
            }
            hComponent.m_hGameObject = hObject;
            hObject.m_listComponents.Add(hComponent);
            if (hObject.m_bPlaceholder && PlaceholderComponentAdded != null)
                PlaceholderComponentAdded(hComponent);
            MonoBehaviour hBehaviour = hComponent as MonoBehaviour;
            if (hBehaviour != null)
            {
                s_listBehaviours.Add(hBehaviour);
                if (hObject.activeInHierarchy)
                    Wake(hBehaviour);
            }
            return hComponent;
        }

        static void Wake(MonoBehaviour hBehaviour)
        {
            if (!hBehaviour.m_bAwoken)
            {
                hBehaviour.m_bAwoken = true;
                CallMethod(hBehaviour, "Awake", null);
            }
            if (hBehaviour.m_bEnabled && !hBehaviour.m_bDestroyed && hBehaviour.gameObject.activeInHierarchy)
                CallMethod(hBehaviour, "OnEnable", null);
        }

        // The object's active-in-hierarchy state flipped: wake or disable its subtree.
        internal static void ActiveChanged(GameObject hObject, bool bNowActive)
        {
            foreach (Component hComponent in hObject.m_listComponents.ToArray())
            {
                MonoBehaviour hBehaviour = hComponent as MonoBehaviour;
                if (hBehaviour == null || hBehaviour.m_bDestroyed)
                    continue;
                if (bNowActive)
                {
                    Wake(hBehaviour);
                }
                else
                {
                    if (hBehaviour.m_bEnabled && hBehaviour.m_bAwoken)
                        CallMethod(hBehaviour, "OnDisable", null);
                    foreach (Coroutine hCoroutine in hBehaviour.m_listCoroutines.ToArray())
                        StopCoroutine(hCoroutine);
                }
            }
            foreach (Transform hChild in hObject.transform.m_listChildren.ToArray())
            {
                if (hChild.gameObject.m_bActiveSelf)
                    ActiveChanged(hChild.gameObject, bNowActive);
            }
        }

        internal static void EnabledChanged(Behaviour hBehaviour)
        {
            MonoBehaviour hMono = hBehaviour as MonoBehaviour;
            if (hMono == null || hMono.m_bDestroyed || hMono.gameObject == null || !hMono.gameObject.activeInHierarchy)
                return;
            if (hMono.m_bEnabled)
                Wake(hMono);
            else
                CallMethod(hMono, "OnDisable", null);
        }

        // ---- messages ----

        // The method of that name (private or inherited too) taking no argument or one; with an
        // argument the one-parameter form is preferred, without it the parameterless one.
        static MethodInfo FindMethod(Type hType, string strName, bool bWithArg)
        {
            Dictionary<string, MethodInfo> dicMethods;
            if (!s_dicMethods.TryGetValue(hType, out dicMethods))
            {
                dicMethods = new Dictionary<string, MethodInfo>();
                s_dicMethods[hType] = dicMethods;
            }
            string strKey = bWithArg ? strName + "/1" : strName;
            MethodInfo hMethod;
            if (dicMethods.TryGetValue(strKey, out hMethod))
                return hMethod;
            for (Type hUp = hType; hUp != null && hUp != typeof(MonoBehaviour) && hUp != typeof(Object); hUp = hUp.BaseType)
            {
                foreach (MethodInfo hCandidate in hUp.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int iParams = hCandidate.GetParameters().Length;
                    if (hCandidate.Name != strName || iParams > 1 || hCandidate.IsGenericMethodDefinition)
                        continue;
                    if (hMethod == null || iParams == (bWithArg ? 1 : 0))
                        hMethod = hCandidate;
                }
                if (hMethod != null)
                    break;
            }
            dicMethods[strKey] = hMethod;
            return hMethod;
        }

        internal static bool HasMethod(object hTarget, string strName)
        {
            return FindMethod(hTarget.GetType(), strName, false) != null;
        }

        // Calls the target's method of that name with the optional argument; an exception is
        // logged, as Unity does, and the loop goes on.
        internal static object CallMethod(object hTarget, string strName, object hArg)
        {
            MethodInfo hMethod = FindMethod(hTarget.GetType(), strName, hArg != null);
            if (hMethod == null)
                return null;
            object[] arrArgs = null;
            ParameterInfo[] arrParams = hMethod.GetParameters();
            if (arrParams.Length == 1)
            {
                object hValue = hArg;
                if (hValue == null && arrParams[0].ParameterType.IsValueType)
                    hValue = Activator.CreateInstance(arrParams[0].ParameterType);
                arrArgs = new object[] { hValue };
            }
            try
            {
                return hMethod.Invoke(hTarget, arrArgs);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static void SendMessage(GameObject hObject, string strName, object hArg)
        {
            // A message that no component handles passes silently here, whereas Unity's default
            // SendMessage logs an error when there is no receiver.
            foreach (Component hComponent in hObject.m_listComponents.ToArray())
            {
                if (hComponent is MonoBehaviour && !hComponent.m_bDestroyed)
                    CallMethod(hComponent, strName, hArg);
            }
        }

        // Sends a message to every behaviour of the active scene objects (application events).
        public static void SendToAll(string strName, object hArg)
        {
            foreach (MonoBehaviour hBehaviour in s_listBehaviours.ToArray())
            {
                if (!hBehaviour.m_bDestroyed && hBehaviour.gameObject.activeInHierarchy)
                    CallMethod(hBehaviour, strName, hArg);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour hOwner, IEnumerator hRoutine)
        {
            Coroutine hCoroutine = new Coroutine();
            hCoroutine.m_hOwner = hOwner;
            hCoroutine.m_hRoutine = hRoutine;
            if (hRoutine == null)
            {
                hCoroutine.m_bDone = true;
                return hCoroutine;
            }
            hCoroutine.m_listStack.Add(hRoutine);
            hOwner.m_listCoroutines.Add(hCoroutine);
            Step(hCoroutine);
            return hCoroutine;
        }

        internal static void StopCoroutine(Coroutine hCoroutine)
        {
            hCoroutine.m_bDone = true;
            hCoroutine.m_hOwner.m_listCoroutines.Remove(hCoroutine);
        }

        // The method an iterator was made from ("<Name>d__3" is the compiler's iterator class).
        internal static string IteratorName(IEnumerator hRoutine)
        {
            if (hRoutine == null)
                return null;
            string strType = hRoutine.GetType().Name;
            int iEnd = strType.IndexOf('>');
            return strType.StartsWith("<") && iEnd > 1 ? strType.Substring(1, iEnd - 1) : strType;
        }

        static void Step(Coroutine hCoroutine)
        {
            while (!hCoroutine.m_bDone)
            {
                IEnumerator hTop = hCoroutine.m_listStack[hCoroutine.m_listStack.Count - 1];
                bool bMoved;
                try
                {
                    bMoved = hTop.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    bMoved = false;
                    hCoroutine.m_listStack.Clear();
                }
                if (hCoroutine.m_bDone)
                    return;
                if (!bMoved)
                {
                    if (hCoroutine.m_listStack.Count > 0)
                        hCoroutine.m_listStack.RemoveAt(hCoroutine.m_listStack.Count - 1);
                    if (hCoroutine.m_listStack.Count == 0)
                    {
                        StopCoroutine(hCoroutine);
                        return;
                    }
                    continue;
                }
                object hYield = hTop.Current;
                if (hYield is IEnumerator)
                {
                    hCoroutine.m_listStack.Add((IEnumerator)hYield);
                    continue;
                }
                hCoroutine.m_hWait = hYield;
                hCoroutine.m_iWaitFrame = Time.frameCount;
                if (hYield is WaitForSeconds)
                    hCoroutine.m_fWaitUntil = Time.time + ((WaitForSeconds)hYield).m_fSeconds;
                if (hYield is Coroutine && ((Coroutine)hYield).m_bDone)
                    continue;
                return;
            }
        }

        static bool Ready(Coroutine hCoroutine)
        {
            object hWait = hCoroutine.m_hWait;
            if (Time.frameCount <= hCoroutine.m_iWaitFrame)
                return false;
            if (hWait is WaitForSeconds)
                return Time.time >= hCoroutine.m_fWaitUntil;
            if (hWait is Coroutine)
                return ((Coroutine)hWait).m_bDone;
            if (hWait is AsyncOperation)
                return ((AsyncOperation)hWait).isDone;
            // A request answers within the frame after it was sent (waiting up to 10 s of real
            // time), so runs of frames do not depend on how fast the machine is.
            if (hWait is WWW)
                return System.Threading.SpinWait.SpinUntil(() => ((WWW)hWait).isDone, 10000);
            // Any other yielded value resumes the routine in the next frame, after Update; in
            // Unity a WaitForEndOfFrame resumes at the end of the same frame instead.
            return true;
        }

        static void RunCoroutines(MonoBehaviour[] arrBehaviours)
        {
            foreach (MonoBehaviour hBehaviour in arrBehaviours)
            {
                if (hBehaviour.m_listCoroutines.Count == 0 || hBehaviour.m_bDestroyed || !hBehaviour.gameObject.activeInHierarchy)
                    continue;
                foreach (Coroutine hCoroutine in hBehaviour.m_listCoroutines.ToArray())
                {
                    if (!hCoroutine.m_bDone && Ready(hCoroutine))
                        Step(hCoroutine);
                }
            }
        }

        // ---- the frame ----

        static bool Runs(MonoBehaviour hBehaviour)
        {
            return !hBehaviour.m_bDestroyed && hBehaviour.m_bEnabled && hBehaviour.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour[] arrBehaviours, string strName)
        {
            foreach (MonoBehaviour hBehaviour in arrBehaviours)
            {
                if (hBehaviour.m_bStarted && Runs(hBehaviour))
                    CallMethod(hBehaviour, strName, null);
            }
        }

        static void RunStarts()
        {
            for (int iPass = 0; iPass < 8; iPass++)
            {
                bool bAny = false;
                foreach (MonoBehaviour hBehaviour in s_listBehaviours.ToArray())
                {
                    if (hBehaviour.m_bStarted || !Runs(hBehaviour))
                        continue;
                    hBehaviour.m_bStarted = true;
                    bAny = true;
                    IEnumerator hRoutine = CallMethod(hBehaviour, "Start", null) as IEnumerator;
                    if (hRoutine != null)
                        StartCoroutine(hBehaviour, hRoutine);
                }
                if (!bAny)
                    return;
            }
        }

        public static void Frame()
        {
            Time.Advance();
            RunStarts();
            MonoBehaviour[] arrBehaviours = s_listBehaviours.ToArray();
            // FixedUpdate runs exactly once per frame here; Unity runs it zero or more times, as
            // many as whole fixed time steps fit into the elapsed time.
            Call(arrBehaviours, "FixedUpdate");
            RunTriggers();
            Call(arrBehaviours, "Update");
            RunCoroutines(arrBehaviours);
            Call(arrBehaviours, "LateUpdate");
            // OnGUI gets one call per frame, while Unity calls it once for each GUI event, so at
            // least once for layout and once for repaint.
            Call(arrBehaviours, "OnGUI");
            RunDestroys();
            RunSceneLoads();
            Input.NextFrame();
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object hObject)
        {
            if ((object)hObject != null && !hObject.m_bDestroyed && !s_listDestroy.Contains(hObject))
                s_listDestroy.Add(hObject);
        }

        static void RunDestroys()
        {
            while (s_listDestroy.Count > 0)
            {
                Object[] arrDestroy = s_listDestroy.ToArray();
                s_listDestroy.Clear();
                foreach (Object hObject in arrDestroy)
                    DestroyNow(hObject);
            }
        }

        internal static void DestroyNow(Object hObject)
        {
            if ((object)hObject == null || hObject.m_bDestroyed)
                return;
            GameObject hGameObject = hObject as GameObject;
            if (hGameObject != null)
            {
                foreach (Transform hChild in hGameObject.transform.m_listChildren.ToArray())
                    DestroyNow(hChild.gameObject);
                bool bActive = hGameObject.activeInHierarchy;
                foreach (Component hComponent in hGameObject.m_listComponents.ToArray())
                {
                    if (hComponent is Transform)
                        continue;
                    DestroyComponent(hComponent, bActive);
                }
                hGameObject.m_bDestroyed = true;
                hGameObject.transform.m_bDestroyed = true;
                Transform hParent = hGameObject.transform.m_hParent;
                if (hParent != null)
                    hParent.m_listChildren.Remove(hGameObject.transform);
                s_listObjects.Remove(hGameObject);
                return;
            }
            Component hOwned = hObject as Component;
            if (hOwned != null)
            {
                // Destroying a Transform is ignored silently here; Unity refuses it too but logs
                // an error.
                if (hOwned is Transform)
                    return;
                DestroyComponent(hOwned, hOwned.gameObject != null && hOwned.gameObject.activeInHierarchy);
                if (hOwned.gameObject != null)
                    hOwned.gameObject.m_listComponents.Remove(hOwned);
                return;
            }
            hObject.m_bDestroyed = true;
        }

        static void DestroyComponent(Component hComponent, bool bActive)
        {
            MonoBehaviour hBehaviour = hComponent as MonoBehaviour;
            if (hBehaviour != null)
            {
                if (bActive && hBehaviour.m_bEnabled)
                    CallMethod(hBehaviour, "OnDisable", null);
                if (hBehaviour.m_bAwoken)
                    CallMethod(hBehaviour, "OnDestroy", null);
                hBehaviour.m_listCoroutines.Clear();
                s_listBehaviours.Remove(hBehaviour);
            }
            hComponent.m_bDestroyed = true;
        }

        // ---- scenes ----

        internal static void RequestScene(string strName, AsyncOperation hOperation)
        {
            s_listSceneLoads.Add(new KeyValuePair<string, AsyncOperation>(strName, hOperation));
        }

        static void RunSceneLoads()
        {
            while (s_listSceneLoads.Count > 0)
            {
                KeyValuePair<string, AsyncOperation> hLoad = s_listSceneLoads[0];
                if (hLoad.Value != null && !hLoad.Value.allowSceneActivation)
                    return;
                s_listSceneLoads.RemoveAt(0);
                LoadScene(hLoad.Key);
                if (hLoad.Value != null)
                    hLoad.Value.isDone = true;
            }
        }

        // Destroys what DontDestroyOnLoad does not keep and builds the scene's start objects.
        public static void LoadScene(string strName)
        {
            foreach (GameObject hObject in SceneObjects())
            {
                if (hObject.transform.m_hParent == null && !hObject.m_bKeep)
                    DestroyNow(hObject);
            }
            s_dicContacts.Clear();
            LoadedLevelName = strName;
            Console.WriteLine("[Scene] " + strName);
            if (SceneBuilder != null)
                SceneBuilder(strName);
        }

        // Tests: destroys every object and forgets the scene.
        public static void Reset()
        {
            foreach (GameObject hObject in s_listObjects.ToArray())
            {
                if (hObject.transform.m_hParent == null)
                    DestroyNow(hObject);
            }
            s_listObjects.Clear();
            s_listBehaviours.Clear();
            s_listDestroy.Clear();
            s_listSceneLoads.Clear();
            s_dicContacts.Clear();
            LoadedLevelName = "";
            QuitRequested = false;
            Resources.Clear();
            Time.Reset();
        }

        // ---- trigger contacts ----

        static int ColliderId(Collider hCollider)
        {
            if (hCollider.m_iContactId == 0)
                hCollider.m_iContactId = ++s_iNextColliderId;
            return hCollider.m_iContactId;
        }

        static bool Listens(GameObject hObject)
        {
            foreach (Component hComponent in hObject.m_listComponents)
            {
                if (hComponent is MonoBehaviour && (HasMethod(hComponent, "OnTriggerEnter") || HasMethod(hComponent, "OnTriggerExit")))
                    return true;
            }
            return false;
        }

        // Overlapping world boxes where one collider is a trigger: OnTriggerEnter once, then
        // OnTriggerExit when they part. Pairs with no listener on either side are skipped.
        static void RunTriggers()
        {
            List<Collider> listColliders = new List<Collider>();
            foreach (GameObject hObject in SceneObjects())
            {
                if (!hObject.activeInHierarchy)
                    continue;
                foreach (Component hComponent in hObject.m_listComponents)
                {
                    Collider hCollider = hComponent as Collider;
                    if (hCollider != null && hCollider.enabled && !hCollider.m_bDestroyed)
                        listColliders.Add(hCollider);
                }
            }
            List<bool> listListens = listColliders.ConvertAll(c => Listens(c.gameObject));
            Vector3[] arrMin = new Vector3[listColliders.Count];
            Vector3[] arrMax = new Vector3[listColliders.Count];
            for (int i = 0; i < listColliders.Count; i++)
                listColliders[i].WorldBox(out arrMin[i], out arrMax[i]);
            Dictionary<long, KeyValuePair<Collider, Collider>> dicNow = new Dictionary<long, KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < listColliders.Count; i++)
            {
                for (int j = i + 1; j < listColliders.Count; j++)
                {
                    if (!listListens[i] && !listListens[j])
                        continue;
                    Collider hA = listColliders[i];
                    Collider hB = listColliders[j];
                    // Unlike Unity, no Rigidbody is needed on either side for a trigger pair, only
                    // one collider marked as trigger, and pairs that stay overlapped get no
                    // OnTriggerStay.
                    if (!hA.isTrigger && !hB.isTrigger || hA.gameObject == hB.gameObject)
                        continue;
                    if (arrMin[i].x > arrMax[j].x || arrMin[j].x > arrMax[i].x || arrMin[i].y > arrMax[j].y || arrMin[j].y > arrMax[i].y
                        || arrMin[i].z > arrMax[j].z || arrMin[j].z > arrMax[i].z)
                        continue;
                    int iA = ColliderId(hA), iB = ColliderId(hB);
                    long lKey = iA < iB ? ((long)iA << 32) | (uint)iB : ((long)iB << 32) | (uint)iA;
                    dicNow[lKey] = new KeyValuePair<Collider, Collider>(hA, hB);
                }
            }
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> hPair in dicNow)
            {
                if (s_dicContacts.ContainsKey(hPair.Key))
                    continue;
                Collider hA = hPair.Value.Key, hB = hPair.Value.Value;
                if (hA.m_bDestroyed || hB.m_bDestroyed || !hA.enabled || !hB.enabled)
                    continue;
                SendMessage(hA.gameObject, "OnTriggerEnter", hB);
                if (!hA.m_bDestroyed && !hB.m_bDestroyed)
                    SendMessage(hB.gameObject, "OnTriggerEnter", hA);
            }
            foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> hPair in s_dicContacts)
            {
                if (dicNow.ContainsKey(hPair.Key))
                    continue;
                Collider hA = hPair.Value.Key, hB = hPair.Value.Value;
                // Unity sends no exit for a collider that was destroyed or switched off.
                if (hA.m_bDestroyed || hB.m_bDestroyed || !hA.enabled || !hB.enabled
                    || !hA.gameObject.activeInHierarchy || !hB.gameObject.activeInHierarchy)
                    continue;
                SendMessage(hA.gameObject, "OnTriggerExit", hB);
                SendMessage(hB.gameObject, "OnTriggerExit", hA);
            }
            s_dicContacts = dicNow;
        }
    }
}

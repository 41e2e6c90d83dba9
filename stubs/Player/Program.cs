// Stand-in for the Unity editor (the host): the program's entry point and its typed commands.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host.Boot();
            Console.WriteLine("[Host] ready; commands: frames N, click PATH [CLASS [TRIGGER]], type PATH TEXT, press [X Y], release, drag X Y, key NAME, pause, resume, dump [PATH], where PATH, scene, quit");
            string strLine;
            while (!Host.HasQuit && !EngineLoop.QuitRequested && (strLine = Console.ReadLine()) != null)
            {
                if (strLine.Trim().Length > 0)
                    Host.Command(strLine);
            }
            if (!Host.HasQuit)
                Host.Quit();
        }
    }

    static class Commands
    {
        internal static void Run(string strLine)
        {
            string[] arrWords = Split(strLine);
            if (arrWords.Length == 0)
                return;
            switch (arrWords[0])
            {
                case "frames":
                    Host.Frames(arrWords.Length > 1 ? int.Parse(arrWords[1]) : 1);
                    break;
                case "click":
                    Click(arrWords);
                    break;
                case "type":
                    Type(arrWords);
                    break;
                case "press":
                    if (arrWords.Length > 2)
                        Input.SetMousePosition(new Vector3(float.Parse(arrWords[1]), float.Parse(arrWords[2]), 0f));
                    Input.SetMouseButton(0, true);
                    Touch("OnPress", true);
                    break;
                case "release":
                    Input.SetMouseButton(0, false);
                    Touch("OnPress", false);
                    break;
                case "drag":
                    Vector3 vFrom = Input.mousePosition;
                    Input.SetMousePosition(new Vector3(float.Parse(arrWords[1]), float.Parse(arrWords[2]), 0f));
                    if (Input.GetMouseButton(0))
                        Touch("OnDrag", new Vector2(Input.mousePosition.x - vFrom.x, Input.mousePosition.y - vFrom.y));
                    break;
                case "key":
                    KeyCode eKey = (KeyCode)Enum.Parse(typeof(KeyCode), arrWords[1], true);
                    // The key counts as down for exactly one frame and is released right after it,
                    // so unlike in Unity a key cannot be held across several frames.
                    Input.SetKey(eKey, true);
                    Host.Frames(1);
                    Input.SetKey(eKey, false);
                    break;
                case "pause":
                case "resume":
                    EngineLoop.SendToAll("OnApplicationPause", arrWords[0] == "pause");
                    break;
                case "dump":
                    Console.Write(Dump(arrWords.Length > 1 ? arrWords[1] : null));
                    break;
                case "where":
                    GameObject hShown = Find(arrWords[1]);
                    Console.WriteLine(hShown == null ? "no object at " + arrWords[1]
                        : hShown.name + " @ " + hShown.transform.localPosition.x + " " + hShown.transform.localPosition.y);
                    break;
                case "scene":
                    Console.WriteLine(EngineLoop.LoadedLevelName);
                    break;
                case "quit":
                    Host.Quit();
                    break;
                default:
                    Console.WriteLine("unknown command: " + arrWords[0]);
                    break;
            }
        }

        // A touch's press, release and drag go, as NGUI sends them, to the object under it: in a run,
        // its touch area while shown.
        static void Touch(string strMessage, object hArg)
        {
            // NGUI picks the touched object by raycasting from the touch point, but here press and
            // drag go only to the scene object named FastUpDown. They are dropped when that object
            // is absent or inactive, and the position given to press is never used to pick a
            // target.
            GameObject hArea = EngineLoop.FindInScene("FastUpDown");
            if (hArea != null && hArea.activeInHierarchy)
                hArea.SendMessage(strMessage, hArg);
        }

        // Words split at blanks; "double quotes" keep a path with blanks in one word.
        static string[] Split(string strLine)
        {
            List<string> listWords = new List<string>();
            StringBuilder hWord = null;
            bool bQuoted = false;
            foreach (char c in strLine)
            {
                if (c == '"')
                {
                    bQuoted = !bQuoted;
                    hWord = hWord ?? new StringBuilder();
                }
                else if (char.IsWhiteSpace(c) && !bQuoted)
                {
                    if (hWord != null)
                        listWords.Add(hWord.ToString());
                    hWord = null;
                }
                else
                {
                    hWord = (hWord ?? new StringBuilder()).Append(c);
                }
            }
            if (hWord != null)
                listWords.Add(hWord.ToString());
            return listWords.ToArray();
        }

        // click PATH [CLASS [TRIGGER]]: the handler the unwritten scene held is added once.
        static void Click(string[] arrWords)
        {
            string strPath = arrWords[1];
            GameObject hObject = Find(strPath);
            if (hObject == null && arrWords.Length > 2)
                hObject = MakeLastStep(strPath);
            if (hObject == null)
            {
                Console.WriteLine("no object at " + strPath);
                return;
            }
            if (!hObject.activeInHierarchy)
            {
                Console.WriteLine("not shown, cannot be tapped: " + strPath);
                return;
            }
            if (arrWords.Length > 2)
            {
                Component hHandler = hObject.GetComponent(arrWords[2]) ?? hObject.AddComponent(arrWords[2]);
                if (hHandler == null)
                    return;
                if (arrWords.Length > 3)
                    SetTrigger(hHandler, arrWords[3]);
            }
            // OnClick is sent straight to the object with no hit test, so a button covered by
            // another widget still receives it. Only an object that is not active in the hierarchy
            // is refused.
            hObject.SendMessage("OnClick");
        }

        // type PATH TEXT: text typed into an input field, which shows it in its label (PATH).
        static void Type(string[] arrWords)
        {
            GameObject hObject = Find(arrWords[1]);
            if (hObject == null || !hObject.activeInHierarchy)
            {
                Console.WriteLine("no input shown at " + arrWords[1]);
                return;
            }
            hObject.GetComponent<UILabel>().text = arrWords.Length > 2 ? arrWords[2] : string.Empty;
        }

        static void SetTrigger(Component hHandler, string strTrigger)
        {
            Type hType = hHandler.GetType();
            MemberInfo hMember = (MemberInfo)hType.GetField("Trigger") ?? hType.GetProperty("Trigger");
            if (hMember == null)
            {
                foreach (FieldInfo hField in hType.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (hField.FieldType.IsEnum)
                    {
                        hMember = hField;
                        break;
                    }
                }
            }
            FieldInfo hTarget = hMember as FieldInfo;
            PropertyInfo hProperty = hMember as PropertyInfo;
            Type hEnum = hTarget != null ? hTarget.FieldType : hProperty != null ? hProperty.PropertyType : null;
            if (hEnum == null || !hEnum.IsEnum)
            {
                Console.WriteLine(hType.Name + " has no trigger field");
                return;
            }
            object hValue = Enum.Parse(hEnum, strTrigger, true);
            if (hTarget != null)
                hTarget.SetValue(hHandler, hValue);
            else
                hProperty.SetValue(hHandler, hValue);
        }

        // A button that src/ never looks up, missing only as the last step under a shown parent:
        // made as the scene held it. Nothing else is made.
        static GameObject MakeLastStep(string strPath)
        {
            int iSlash = strPath.LastIndexOf('/');
            GameObject hParent = iSlash > 0 ? Find(strPath.Substring(0, iSlash)) : null;
            if (hParent == null || !hParent.activeInHierarchy)
                return null;
            GameObject hMade = new GameObject(strPath.Substring(iSlash + 1));
            hMade.m_bPlaceholder = true;
            hMade.transform.parent = hParent.transform;
            return hMade;
        }

        // The scene object at that name or path (a leading '/' starts at a root), the active one
        // first; a step NAME#N is the Nth shown object of that name, in the order dump lists them.
        // Never a new one.
        static GameObject Find(string strPath)
        {
            int iMark = strPath.IndexOf('#');
            if (iMark < 0)
                return EngineLoop.FindInScene(strPath, true);
            int iEnd = strPath.IndexOf('/', iMark);
            string strHead = strPath.Substring(0, iMark);
            int iNumber = int.Parse(strPath.Substring(iMark + 1, (iEnd < 0 ? strPath.Length : iEnd) - iMark - 1));
            List<GameObject> listShown = new List<GameObject>();
            foreach (GameObject hRoot in EngineLoop.Roots())
                AddShown(hRoot.transform, strHead.Trim('/').Split('/'), strHead.StartsWith("/"), listShown);
            if (iNumber < 1 || iNumber > listShown.Count)
                return null;
            if (iEnd < 0)
                return listShown[iNumber - 1];
            Transform hChild = listShown[iNumber - 1].transform;
            foreach (string strStep in strPath.Substring(iEnd + 1).Split('/'))
            {
                Transform hNext = null;
                for (int i = 0; i < hChild.childCount && hNext == null; i++)
                {
                    if (hChild.GetChild(i).name == strStep)
                        hNext = hChild.GetChild(i);
                }
                if (hNext == null)
                    return null;
                hChild = hNext;
            }
            return hChild.gameObject;
        }

        static void AddShown(Transform hTransform, string[] arrParts, bool bRooted, List<GameObject> listShown)
        {
            if (!hTransform.gameObject.activeSelf)
                return;
            if (EngineLoop.Matches(hTransform, arrParts, bRooted))
                listShown.Add(hTransform.gameObject);
            for (int i = 0; i < hTransform.childCount; i++)
                AddShown(hTransform.GetChild(i), arrParts, bRooted, listShown);
        }

        static readonly string[][] s_arrShown =
        {
            new[] { "UILabel", "text" }, new[] { "UISprite", "spriteName" }, new[] { "UIToggle", "value" }
        };

        // The active hierarchy, indented, with labels' text, sprites' names and toggles' values.
        internal static string Dump(string strPath)
        {
            StringBuilder hText = new StringBuilder();
            if (strPath != null)
            {
                GameObject hObject = Find(strPath);
                if (hObject == null)
                    return "no object at " + strPath + "\n";
                DumpObject(hObject, 0, hText);
                return hText.ToString();
            }
            foreach (GameObject hRoot in EngineLoop.Roots())
                DumpObject(hRoot, 0, hText);
            return hText.ToString();
        }

        static void DumpObject(GameObject hObject, int iDepth, StringBuilder hText)
        {
            if (!hObject.activeInHierarchy)
                return;
            hText.Append(' ', iDepth * 2).Append(hObject.name);
            foreach (string[] arrShown in s_arrShown)
            {
                Component hComponent = FindComponent(hObject, arrShown[0]);
                if (hComponent == null)
                    continue;
                Type hType = hComponent.GetType();
                MemberInfo[] arrMembers = hType.GetMember(arrShown[1], BindingFlags.Public | BindingFlags.Instance);
                object hValue = null;
                if (arrMembers.Length > 0 && arrMembers[0] is PropertyInfo)
                    hValue = ((PropertyInfo)arrMembers[0]).GetValue(hComponent);
                else if (arrMembers.Length > 0 && arrMembers[0] is FieldInfo)
                    hValue = ((FieldInfo)arrMembers[0]).GetValue(hComponent);
                hText.Append(" [").Append(arrShown[1]).Append(": ").Append(hValue == null ? "" : hValue.ToString().Replace("\n", "\\n")).Append(']');
            }
            hText.Append('\n');
            Transform hTransform = hObject.transform;
            for (int i = 0; i < hTransform.childCount; i++)
                DumpObject(hTransform.GetChild(i).gameObject, iDepth + 1, hText);
        }

        // Read without GetComponent, which would add the component to a placeholder.
        static Component FindComponent(GameObject hObject, string strType)
        {
            foreach (Component hComponent in hObject.m_listComponents)
            {
                if (hComponent.GetType().Name == strType)
                    return hComponent;
            }
            return null;
        }
    }
}

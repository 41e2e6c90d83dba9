// Stand-in for the Unity engine (UnityEngine): Input. The Player sets the mouse buttons, keys and pointer
// position (SetMouseButton, SetKey, SetMousePosition) and calls NextFrame at the end of every frame, so
// GetKeyDown is true for exactly the frame after a key goes down, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Input
    {
        static readonly HashSet<int> s_setButtons = new HashSet<int>();
        static readonly HashSet<KeyCode> s_setKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_setKeysDown = new HashSet<KeyCode>();
        static Vector3 s_vMousePosition;

        public static Vector3 mousePosition
        {
            get { return s_vMousePosition; }
        }

        public static bool GetMouseButton(int button) { return s_setButtons.Contains(button); }

        public static bool GetKey(KeyCode key) { return s_setKeys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_setKeysDown.Contains(key); }

        // Host side.
        public static void SetMouseButton(int button, bool down)
        {
            if (down)
                s_setButtons.Add(button);
            else
                s_setButtons.Remove(button);
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down && s_setKeys.Add(key))
                s_setKeysDown.Add(key);
            else if (!down)
                s_setKeys.Remove(key);
        }

        public static void SetMousePosition(Vector3 p)
        {
            s_vMousePosition = p;
        }

        public static void NextFrame()
        {
            s_setKeysDown.Clear();
        }
    }
}

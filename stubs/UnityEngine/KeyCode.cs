// Stand-in for the Unity engine (UnityEngine): KeyCode, the keys the project reads (values as in Unity).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        A = 97,
        Z = 122,
    }
}

// Stand-in for the Unity engine (UnityEngine): the things a coroutine can yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_fSeconds;

        public WaitForSeconds(float seconds)
        {
            m_fSeconds = seconds;
        }
    }

    // A scene load (LoadLevelAsync) or an unload; done once the load has happened.
    public class AsyncOperation : YieldInstruction
    {
        bool m_bAllowSceneActivation = true;

        public bool isDone { get; internal set; }

        public bool allowSceneActivation
        {
            get { return m_bAllowSceneActivation; }
            set { m_bAllowSceneActivation = value; }
        }
    }

    // A running coroutine; yielding it waits until it ends.
    public sealed class Coroutine : YieldInstruction
    {
        internal System.Collections.Generic.List<System.Collections.IEnumerator> m_listStack = new System.Collections.Generic.List<System.Collections.IEnumerator>();
        internal System.Collections.IEnumerator m_hRoutine;
        internal MonoBehaviour m_hOwner;
        internal object m_hWait;
        internal float m_fWaitUntil;
        internal int m_iWaitFrame;
        internal bool m_bDone;
    }
}

// Stand-in for the Unity engine (UnityEngine): the built-in components the project uses (camera,
// colliders, animation, audio source). Colliders have world boxes for the trigger contacts.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float m_fAspect = -1f;

        public float orthographicSize = 5f;

        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        // The screen's width over height until the code sets one.
        public float aspect
        {
            get { return m_fAspect > 0f ? m_fAspect : (float)Screen.width / Screen.height; }
            set { m_fAspect = value; }
        }
    }

    public class Collider : Component
    {
        internal int m_iContactId;

        public bool enabled = true;

        public bool isTrigger;

        public Bounds bounds
        {
            get
            {
                Vector3 vMin, vMax;
                WorldBox(out vMin, out vMax);
                return new Bounds((vMin + vMax) * 0.5f, vMax - vMin);
            }
        }

        // The collider's box in its own space.
        internal virtual void LocalBox(out Vector3 vCenter, out Vector3 vSize)
        {
            vCenter = Vector3.zero;
            vSize = Vector3.one;
        }

        internal void WorldBox(out Vector3 vMin, out Vector3 vMax)
        {
            Vector3 vCenter, vSize;
            LocalBox(out vCenter, out vSize);
            Vector3 vScale = transform.lossyScale;
            Vector3 vWorld = transform.TransformPoint(vCenter);
            // Rotation is not applied: the box keeps its scaled local size on the world axes,
            // whereas Unity's bounds enclose the rotated shape.
            Vector3 vHalf = new Vector3(Mathf.Abs(vSize.x * vScale.x), Mathf.Abs(vSize.y * vScale.y), Mathf.Abs(vSize.z * vScale.z)) * 0.5f;
            vMin = vWorld - vHalf;
            vMax = vWorld + vHalf;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;

        public Vector3 size = Vector3.one;

        internal override void LocalBox(out Vector3 vCenter, out Vector3 vSize)
        {
            vCenter = center;
            vSize = size;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        internal override void LocalBox(out Vector3 vCenter, out Vector3 vSize)
        {
            if (sharedMesh == null)
            {
                // A mesh collider without a mesh gets a unit box here and still meets triggers; in
                // Unity it has no shape.
                base.LocalBox(out vCenter, out vSize);
                return;
            }
            vCenter = sharedMesh.bounds.center;
            vSize = sharedMesh.bounds.size;
        }
    }

    public sealed class Mesh : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }

    public class Collision
    {
    }

    public sealed class AnimationState
    {
        public float speed = 1f;
    }

    // Clips lived in the unwritten prefabs: playing one records its name.
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> m_dicStates = new Dictionary<string, AnimationState>();
        internal string m_strPlaying;

        public bool Play(string animation)
        {
            // Nothing plays and true is returned for any name; Unity returns false when no clip
            // has that name.
            m_strPlaying = animation;
            return true;
        }

        public void Stop()
        {
            m_strPlaying = null;
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState hState;
                if (!m_dicStates.TryGetValue(name, out hState))
                {
                    hState = new AnimationState();
                    m_dicStates[name] = hState;
                }
                return hState;
            }
        }
    }

    // There is no sound device: the source keeps what it was told to play.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool loop;

        internal bool m_bPlaying;
        internal AudioClip m_hLastOneShot;

        public void Play()
        {
            m_bPlaying = clip != null;
        }

        public void PlayOneShot(AudioClip clip)
        {
            m_hLastOneShot = clip;
        }

        public void Stop()
        {
            m_bPlaying = false;
        }
    }
}

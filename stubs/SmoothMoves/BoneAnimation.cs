// Stand-in for SmoothMoves (2D skeletal animation): BoneAnimation plays named animations on a bone
// rig, tints its mesh (mMeshColor) and swaps the textures shown on its bones. There is no art: every
// animation is blank and ends on the frame after it starts.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
    public class BoneAnimation : MonoBehaviour
    {
        public Color mMeshColor = Color.white;

        string m_strPlaying;
        int m_iPlayFrame;
        // Texture shown in place of an original one, keyed by "atlas/texture".
        Dictionary<string, string> m_dicSwappedTextures = new Dictionary<string, string>();

        public bool Play(string animationName)
        {
            if (string.IsNullOrEmpty(animationName))
            {
                return false;
            }
            m_strPlaying = animationName;
            m_iPlayFrame = Time.frameCount;
            return true;
        }

        // A blank animation has nothing to blend, so the fade is a plain Play.
        public void CrossFade(string animationName)
        {
            Play(animationName);
        }

        public bool IsPlaying(string animationName)
        {
            return m_strPlaying != null && m_strPlaying == animationName;
        }

        public void SwapTexture(string originalAtlasName, string originalTextureName, string newAtlasName, string newTextureName)
        {
            m_dicSwappedTextures[originalAtlasName + "/" + originalTextureName] = newAtlasName + "/" + newTextureName;
        }

        void Update()
        {
            if (m_strPlaying != null && Time.frameCount > m_iPlayFrame)
            {
                m_strPlaying = null;
            }
        }
    }
}

// Stand-in for 2D Toolkit (tk2d): tk2dSpriteAnimator plays named clips of its library and calls
// AnimationCompleted when a clip ends. The library lived in the unwritten prefabs: it holds the default
// clip (id 0) and gains a blank clip for each name asked for, as the engine stand-in makes unwritten
// scene objects on demand. A blank clip ends on the frame after Play.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

    List<tk2dSpriteAnimationClip> m_listLibrary = new List<tk2dSpriteAnimationClip> { new tk2dSpriteAnimationClip("Default") };
    tk2dSpriteAnimationClip m_hCurrentClip;
    bool m_bPlaying;
    int m_iPlayFrame;

    public tk2dSpriteAnimationClip DefaultClip
    {
        get { return m_listLibrary[0]; }
    }

    public tk2dSpriteAnimationClip CurrentClip
    {
        get { return m_hCurrentClip; }
    }

    public int GetClipIdByName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return -1;
        }
        int iId = m_listLibrary.FindIndex(hClip => hClip.name == name);
        if (iId < 0)
        {
            m_listLibrary.Add(new tk2dSpriteAnimationClip(name));
            iId = m_listLibrary.Count - 1;
        }
        return iId;
    }

    public void Play(string name)
    {
        int iId = GetClipIdByName(name);
        if (iId < 0)
        {
            return;
        }
        m_hCurrentClip = m_listLibrary[iId];
        m_bPlaying = true;
        m_iPlayFrame = Time.frameCount;
    }

    public void Stop()
    {
        m_bPlaying = false;
    }

    void Update()
    {
        if (!m_bPlaying || Time.frameCount <= m_iPlayFrame)
        {
            return;
        }
        m_bPlaying = false;
        if (AnimationCompleted != null)
        {
            AnimationCompleted(this, m_hCurrentClip);
        }
    }
}

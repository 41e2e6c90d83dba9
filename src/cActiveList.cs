using System.Collections.Generic;

/// <summary>
/// One level segment in a layer: the pooled objects placed in it and where its 1200-unit slot
/// starts. The object list exists from construction; callers set it to null when they release
/// the segment.
/// </summary>
public class cActiveList
{
    public List<CGameObject> m_ActiveObject = new List<CGameObject>();
    public float m_fStartPosition = 0.0f;
    public int m_iStage = 0;
    public int m_iLevel = 0;
    public int m_iLevelIndex = 0;
}

// Stand-in for 2D Toolkit (tk2d): tk2dSpriteAnimationClip, a named sprite animation. There is no art,
// so every clip is blank: it has no frames and ends on the frame after it starts.
public class tk2dSpriteAnimationClip
{
    public string name;

    public tk2dSpriteAnimationClip(string strName)
    {
        name = strName;
    }
}

// Stand-in for 2D Toolkit (tk2d): tk2dSpriteCollectionData, a sprite collection (only named by the project).
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

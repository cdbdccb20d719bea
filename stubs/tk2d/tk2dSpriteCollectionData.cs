// Stand-in for 2D Toolkit's sprite collection: blank, it holds no art.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

// Stand-in for 2D Toolkit's sprite: keeps the collection and sprite name; the art is a blank placeholder.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public Vector3 scale = new Vector3(1, 1, 1);
    public tk2dSpriteCollectionData collection;
    public string spriteName;

    public void SetSprite(string name)
    {
        spriteName = name;
    }

    public void SetSprite(tk2dSpriteCollectionData newCollection, string name)
    {
        collection = newCollection;
        spriteName = name;
    }
}

/*
 * Flies a merging tile straight from its current position to a target in 0.3 seconds, then
 * destroys it; iTween feeds Move a fraction rising linearly from 0 to 1.
 */
using UnityEngine;

/// <summary>
/// A merging tile's flight to the merge centre.
/// </summary>
public class Compose : MonoBehaviour
{
    public bool bo_Opponent = false;
    private Vector3 from;
    private Vector3 to;

    public void Set(Vector3 target, int num, int combo)
    {
        GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.GetSkin(), num.ToString());
        from = transform.position;
        to = target;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.3f, "easetype", iTween.EaseType.linear, "onupdate", "Move", "onupdatetarget", gameObject));
        Destroy(gameObject, 0.3f);
    }

    private void Move(float value)
    {
        // Linear blend: a value of 0.5 between (0,0,0) and (2,0,0) gives (1,0,0).
        transform.position = from + (to - from) * value;
    }
}

/*
 * Shows a score or combo text on this object's TextMesh, then destroys the whole object one second
 * later.
 */
using UnityEngine;

/// <summary>
/// Score and combo popup.
/// </summary>
public class AddScore : MonoBehaviour
{
    public void SetCombo(int combo)
    {
        Show("Combo x" + combo);
    }

    public void SetNum(int num, int combo, bool opponent)
    {
        Show("+" + num);
    }

    private void Show(string text)
    {
        GetComponent<TextMesh>().text = text;
        Destroy(gameObject, 1f);
    }
}

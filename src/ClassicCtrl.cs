using UnityEngine;

public class ClassicCtrl : MonoBehaviour
{
    // Set to resume the saved Classic board.
    public static bool bo_readRecord = false;
}

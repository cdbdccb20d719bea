/*
 * On enable, passes -0.15 to DateSetting.SetLocalPositionZ and destroys the object one second
 * later.
 */
using UnityEngine;

public class Ex1 : MonoBehaviour
{
    void OnEnable()
    {
        DateSetting.SetLocalPositionZ(transform, -0.15f);
        Destroy(gameObject, 1f);
    }
}

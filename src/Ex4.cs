/*
 * On enable, passes -0.15 to DateSetting.SetLocalPositionZ and destroys the object half a second
 * later.
 */
using UnityEngine;

public class Ex4 : MonoBehaviour
{
    void OnEnable()
    {
        DateSetting.SetLocalPositionZ(transform, -0.15f);
        Destroy(gameObject, 0.5f);
    }
}

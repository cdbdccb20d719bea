/*
 * On enable, passes -0.15 to DateSetting.SetLocalPositionZ, rotates the object -90° about X and
 * destroys it after 0.8 seconds.
 */
using UnityEngine;

public class Ex2 : MonoBehaviour
{
    void OnEnable()
    {
        DateSetting.SetLocalPositionZ(transform, -0.15f);
        transform.localRotation = new Quaternion(-0.707f, 0, 0, 0.707f);

        Destroy(gameObject, 0.8f);
    }
}

/*
 * Sets only a transform's local z, keeping its local x and y.
 */
using UnityEngine;

public static class DateSetting
{
    public static void SetLocalPositionZ(Transform t, float z)
    {
        Vector3 p = t.localPosition;
        p.z = z;
        t.localPosition = p;
    }
}

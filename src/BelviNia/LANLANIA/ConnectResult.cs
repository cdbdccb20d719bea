/*
 * Two-value enum reporting whether a connection attempt succeeded or failed.
 */
using UnityEngine;

namespace BelviNia.LANLANIA
{
    public enum ConnectResult
    {
        SUCCESS,
        FAIL
    }
    

}

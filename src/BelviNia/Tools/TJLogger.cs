/*
 * Base for classes that log through Debug, prefixing each message with the runtime subclass's type
 * name.
 */
using UnityEngine;

namespace BelviNia.Tools
{
    public class TJLogger
    {
        protected void TJLog(string message)
        {
            Debug.Log(GetType().Name + ": " + message);
        }

        protected void TJLogError(string message)
        {
            Debug.LogError(GetType().Name + ": " + message);
        }
    }
}

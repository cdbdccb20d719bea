/*
 * Singleton wrapper over two native iOS functions linked into the app, exposing scheduling and
 * cancelling of local notifications to Unity code.
 */
using UnityEngine;
using BelviNia.LANLANIA;
using System.Runtime.InteropServices;

namespace BelviNia.LANLANIA
{
    public class LocalPush : MonoSingleton<LocalPush>
    {
        [DllImport("__Internal", EntryPoint = "registerLocalNotification")]
        static extern void registerLocalNotification(int notifyTime, string message);

        [DllImport("__Internal", EntryPoint = "cancelLocalNotification")]
        static extern void cancelLocalNotification();

        /// <summary>
        /// Arguments are passed straight through with no checks on this side.
        /// </summary>
        public void RegisterLocalNotification(int notifyTime, string message)
        {
            registerLocalNotification(notifyTime, message);
        }

        public void CancelLocalNotification()
        {
            cancelLocalNotification();
        }
    }
}

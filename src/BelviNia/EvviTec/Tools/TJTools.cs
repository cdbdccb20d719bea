/*
 * Offers one shared instance whose QuitGame asks the application to quit.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Tools
{
    public class TJTools
    {
        public static readonly TJTools Instance = new TJTools();

        public void QuitGame()
        {
            Application.Quit();
        }
    }
}

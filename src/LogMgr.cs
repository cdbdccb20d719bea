using System.Text;
using UnityEngine;

/// <summary>
/// 日誌管理
/// </summary>
public class LogMgr : MonoBehaviour
{
    //調試模式用
    public static bool debug = true;

    private static StringBuilder logSb = new StringBuilder();

    private static int cnt = 0;

    /// <summary>
    /// Keeps the last 11 lines. Each entry ends with "!" and a newline, so splitting on "!\n" finds
    /// the oldest line, and its length plus 2 removes it along with its terminator.
    /// </summary>
    public static void Log(string s)
    {
        if (!debug)
        {
            return;
        }

        cnt++;

        logSb.Append(s).Append("!").Append("\n");

        if (cnt == 12)
        {
            cnt--;

            string[] line = logSb.ToString().Split(new string[] { "!\n" }, System.StringSplitOptions.None);

            logSb.Remove(0, line[0].Length + 2);
        }
    }

     

    void OnGUI()
    {      
        GUI.TextField(new Rect(100, 10, 200, 200), logSb.ToString());
    }
}

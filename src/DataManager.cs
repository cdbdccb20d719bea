/*
 * Fills static nickname, sensitive-word and two leaderboard lists from text assets in Init, then
 * serves random nicknames, substring name screening and a share link. Init must run first, because
 * every list starts empty.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DataManager : MonoBehaviour {

    public static List<string> Names = new List<string>();
    public static List<string> Sensitive = new List<string>();
    public static List<Player> CPList = new List<Player>();//创意排行
    public static List<Player> BPList = new List<Player>();//pk排行

    /// <summary>
    /// 初始化数据
    /// </summary>
    public static void Init()
    {
        #region 读取昵称库
        // Only lines of 1 to 7 characters are kept as nickname candidates.
        string[] lines = Resources.Load<TextAsset>("PlayerName").text.Split('\n');
        foreach (string line in lines)
        {
            if (line.Length > 0 && line.Length < 8) {
                Names.Add(line);
            }
        }
        // The sensitive-word asset is one comma-separated list, and empty entries from doubled
        // commas are dropped.
        string[] Auditlines = Resources.Load<TextAsset>("Sensitive").text.Split(',');
        foreach (string s in Auditlines)
        {
            if (s.Length > 0)
            {
                Sensitive.Add(s);
            }
        }
        #endregion

        #region 读取排行榜
        TextAsset binAsset = Resources.Load("CPData") as TextAsset;
        string[] lines1 = binAsset.text.Split("\n"[0]);
        // Row 0 is skipped as a header, and rows 1 to 500 are read, so each asset needs at least
        // 501 lines.
        for (int k = 1; k <= 500; k++)
        {
            Player p1 = new Player();
            // Literal backslash-n sequences become real newlines before the tab split. Column 1
            // holds the nickname, 2 the gender (parsed only for the first 50 rows) and 3 the
            // score.
            string[] pram = lines1[k].Replace("\\n", "\n").Split('\t');
            p1.nickname=pram[1];
            if (k <= 50) {
                p1.gender=(Player.GenderType)int.Parse(pram[2]);
            }
            p1.score = int.Parse(pram[3]);
            CPList.Add(p1);
        }
        TextAsset binAsset2 = Resources.Load("BPData") as TextAsset;
        string[] lines2 = binAsset2.text.Split("\n"[0]);
        for (int k = 1; k <= 500; k++)
        {
            Player p2 = new Player();
            string[] pram = lines2[k].Replace("\\n", "\n").Split('\t');
            p2.nickname = pram[1];
            if (k <= 50)
                p2.gender = (Player.GenderType)int.Parse(pram[2]);
            p2.PKscore = int.Parse(pram[3]);
            BPList.Add(p2);
        }
        #endregion
    }

    /// <summary>
    /// 随机昵称
    /// </summary>
    public static string GetRandomName()
    {
        // The integer overload excludes its upper bound, so the index runs from 0 to Count-1.
        return Names[UnityEngine.Random.Range(0, Names.Count)];
    }

    public static bool CheckName(string name)
    {
        foreach(string str in Sensitive)
        {
            // The first sensitive word found as a substring rejects the name. If no words are
            // loaded, every name passes.
            if (name.Contains(str))
            {
                Debug.Log(str+" "+name);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 分享地址
    /// </summary>
    public static string GetShareUrl() {
        string str = HTTPServer.GetUrl(9) + "&accountid=" + GameManager.LocalAccountID;
        string[] arr1 = str.Split('?');
        // The query text between the first and second '?' is UTF-8 Base64-encoded into a single x
        // parameter, so 'a?b=1&accountid=7' becomes 'a?x=' followed by the Base64 of
        // 'b=1&accountid=7'.
        str= arr1[0] + "?x=" + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(arr1[1]));
        return str;
    }

}

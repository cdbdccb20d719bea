/*
 * xUnit tests that drive the game's static helpers through a SceneTest base: DataManager's name
 * pool, name check and share link, and FunctionSix's QA panel, platform buttons, file and folder
 * tools, manifest editing and text files, plus LogMgr's on-screen log. Tests that touch UI objects
 * call LoadBoard first. Several tests change static state such as LogMgr.debug or
 * GameManager.LocalAccountID, and they put the log flag back on before they end.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class ToolTests : SceneTest
{
    // A hex name, so the path never holds "svn".
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

    [Fact]
    public void RandomName_ComesFromThePool()
    {
        LoadBoard();
        // The pool holds no empty string, so the length bound below tests real names.
        Assert.DoesNotContain("", DataManager.Names);
        // Fifty draws sample the random picker, and each must be a pool member of 1 to 7
        // characters.
        for (int i = 0; i < 50; i++)
        {
            string name = DataManager.GetRandomName();
            Assert.Contains(name, DataManager.Names);
            Assert.InRange(name.Length, 1, 7);
        }
    }

    [Fact]
    public void CheckName_RefusesBannedWordsAnywhere()
    {
        LoadBoard();
        // A refused word inside a longer name still fails, while capitalised "Admin" below passes.
        Assert.False(DataManager.CheckName("superadmin1"));
        Assert.False(DataManager.CheckName("hack"));
        Assert.True(DataManager.CheckName("Nova"));
        Assert.True(DataManager.CheckName("Admin"));
    }

    [Fact]
    public void ShareUrl_EncodesTheQueryWithTheAccount()
    {
        // GetShareUrl reads this static account ID.
        GameManager.LocalAccountID = "42";
        // The link is the base of server URL 9, then "?x=", then Base64 of that URL's query plus
        // "&accountid=42". For example, if the URL were "h?p=1", the link would be "h?x=" followed
        // by Base64 of "p=1&accountid=42".
        string[] url = DataManager.GetShareUrl().Split("?x=");
        Assert.Equal(HTTPServer.GetUrl(9).Split('?')[0], url[0]);
        Assert.Equal(HTTPServer.GetUrl(9).Split('?')[1] + "&accountid=42", Encoding.UTF8.GetString(Convert.FromBase64String(url[1])));
    }

    [Fact]
    public void OpenQA_ShowsAndHidesThePanelWithDebugLog()
    {
        LoadBoard();
        FunctionSix.OpenQA(true);
        Assert.True(GameObject.Find("QA").activeSelf);
        Assert.True(LogMgr.debug);
        FunctionSix.OpenQA(false);
        // GameObject.Find skips inactive objects, so null means the panel was hidden or removed.
        Assert.Null(GameObject.Find("QA"));
        Assert.False(LogMgr.debug);
        // Turns the static flag back on for later tests.
        LogMgr.debug = true;
    }

    [Fact]
    public void SwitchPlatform_ShowsOrHidesWeChatButtons()
    {
        LoadBoard();
        Transform ui = GameObject.Find("UICamera").transform;
        // "QQ" hides both WX buttons and centres each QQ button at x = 0, keeping its height.
        FunctionSix.SwitchPlatform("QQ");
        Assert.False(ui.Find("Login/Style1/Btn_WX").gameObject.activeSelf);
        Assert.False(ui.Find("PlayerData/Board1/Btn_WX").gameObject.activeSelf);
        Assert.Equal(new Vector3(0, -2.86f, 0), ui.Find("Login/Style1/Btn_QQ").localPosition);
        Assert.Equal(new Vector3(0, -1.11f, 0), ui.Find("PlayerData/Board1/Btn_QQ").localPosition);

        // Any value other than "WX" also hides the WX buttons.
        FunctionSix.SwitchPlatform("other");
        Assert.False(ui.Find("Login/Style1/Btn_WX").gameObject.activeSelf);

        // "WX" shows them and shifts the QQ buttons right, to 1.6 on the login screen and 1.0 on
        // the board.
        FunctionSix.SwitchPlatform("WX");
        Assert.True(ui.Find("Login/Style1/Btn_WX").gameObject.activeSelf);
        Assert.True(ui.Find("PlayerData/Board1/Btn_WX").gameObject.activeSelf);
        Assert.Equal(new Vector3(1.6f, -2.86f, 0), ui.Find("Login/Style1/Btn_QQ").localPosition);
        Assert.Equal(new Vector3(1.0f, -1.11f, 0), ui.Find("PlayerData/Board1/Btn_QQ").localPosition);
    }

    /// <summary>
    /// Each file's text is its own relative path, so a copy shows which source it came from.
    /// </summary>
    string Make(string path, bool readOnly = false)
    {
        string file = Path.Combine(dir, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, path);
        if (readOnly)
        {
            File.SetAttributes(file, FileAttributes.ReadOnly);
        }
        return file;
    }

    [Fact]
    public void Folders_DeleteAndCopy()
    {
        Make("src/a.txt");
        Make("src/sub/b.txt", true);
        // A working copy's metadata entries are skipped; every other entry is copied and deleted.
        Make("src/.svn/entries");
        Make("src/sub/.svn/entries");
        Make("src/z.txt");
        // The copy holds a.txt, sub and z.txt, and sub holds only b.txt.
        FunctionSix.CopyDirectory(Path.Combine(dir, "src"), Path.Combine(dir, "copy"));
        Assert.Equal("src/sub/b.txt", File.ReadAllText(Path.Combine(dir, "copy/sub/b.txt")));
        Assert.Equal(new[] { "a.txt", "sub", "z.txt" }, Directory.GetFileSystemEntries(Path.Combine(dir, "copy")).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Equal(new[] { "b.txt" }, Directory.GetFileSystemEntries(Path.Combine(dir, "copy/sub")).Select(Path.GetFileName));
        FunctionSix.CopyFile(Path.Combine(dir, "src/a.txt"), Path.Combine(dir, "one.txt"));
        Assert.Equal("src/a.txt", File.ReadAllText(Path.Combine(dir, "one.txt")));

        // Files go, the read-only one included, but folders stay: src keeps .svn and sub, and sub
        // keeps .svn.
        FunctionSix.DeleteFolder(Path.Combine(dir, "src"));
        Assert.Equal(new[] { ".svn", "sub" }, Directory.GetFileSystemEntries(Path.Combine(dir, "src")).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Equal(new[] { ".svn" }, Directory.GetFileSystemEntries(Path.Combine(dir, "src/sub")).Select(Path.GetFileName));

        // Every entry under a folder whose path holds "svn" is skipped.
        Make("svnwork/x.txt");
        FunctionSix.DeleteFolder(Path.Combine(dir, "svnwork"));
        Assert.True(File.Exists(Path.Combine(dir, "svnwork/x.txt")));

        // The read-only file is deleted, and a second call on the missing file must not throw.
        string file = Make("ro.txt", true);
        FunctionSix.DeleteFile(file);
        Assert.False(File.Exists(file));
        FunctionSix.DeleteFile(file);
    }

    [Fact]
    public void UpdateXML_SetsEveryMatchingMetaData()
    {
        string file = Path.Combine(dir, "AndroidManifest.xml");
        File.WriteAllText(file, "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\"><application>"
            + "<meta-data android:name=\"CHANNEL\" android:value=\"a\"/><meta-data android:name=\"KEY\" android:value=\"k\"/>"
            + "<meta-data android:name=\"CHANNEL\" android:value=\"b\"/></application></manifest>");
        // Both CHANNEL entries get the new value, while KEY keeps "k".
        FunctionSix.UpdateXML(file, "CHANNEL", "xiaomi");
        string xml = File.ReadAllText(file);
        // With n matches the split gives n + 1 pieces, so this counts exactly two.
        Assert.Equal(2, xml.Split("android:value=\"xiaomi\"").Length - 1);
        Assert.Contains("android:value=\"k\"", xml);

        // A missing file neither throws nor gets created.
        FunctionSix.UpdateXML(Path.Combine(dir, "none.xml"), "CHANNEL", "x");
        Assert.False(File.Exists(Path.Combine(dir, "none.xml")));
    }

    [Fact]
    public void TextFiles_CreateAppendAndLoad()
    {
        // A missing file gives null, but an empty file gives an empty result.
        Assert.Null(FunctionSix.LoadFile(dir, "missing.txt"));
        File.WriteAllText(Path.Combine(dir, "empty.txt"), "");
        Assert.Empty(FunctionSix.LoadFile(dir, "empty.txt"));

        FunctionSix.CreateFile(dir, "notes.txt", "one");
        FunctionSix.CreateFile(dir, "notes.txt", "two");
        // The second call appends a line rather than overwriting.
        Assert.Equal(new object[] { "one", "two" }, FunctionSix.LoadFile(dir, "notes.txt").ToArray());
    }

    [Fact]
    public void LogMgr_KeepsTheLastElevenLinesOnScreen()
    {
        LoadBoard();
        // Thirteen lines are logged, but only the last eleven stay, so line1 and line2 drop out.
        for (int i = 1; i <= 13; i++)
        {
            LogMgr.Log("line" + i);
        }
        LogMgr.debug = false;
        // Lines logged with debug off are never shown.
        LogMgr.Log("hidden");
        LogMgr.debug = true;
        // Running one frame makes the log draw exactly one string.
        Engine.Run(0.02f);

        string text = GUI.drawn.Single();
        Assert.DoesNotContain("hidden", text);
        // Each shown line ends with "!" and a newline.
        Assert.StartsWith("line3!\n", text);
        Assert.EndsWith("line13!\n", text);
        // Eleven newlines mean eleven lines, since the split leaves one empty piece at the end.
        Assert.Equal(11, text.Split('\n').Length - 1);
    }
}

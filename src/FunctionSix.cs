/*
 * Holds static helpers for a Unity scene and the file system. Two methods find UI objects under
 * the "UICamera" object by child path: one toggles the "QA" panel, the other switches the QQ and
 * WX buttons on two screens. The rest delete, copy and write files and folders on disk, skipping
 * any entry whose path contains "svn". Another rewrites android:value attributes on meta-data
 * elements in an XML file. No state is shared between calls, apart from the two stored button
 * offsets read by SwitchPlatform.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FunctionSix : MonoBehaviour
{
    #region 办公室局部变量参数

    /// <summary>
    /// Local positions of the QQ buttons when the WX button sits beside them; the QQ case keeps
    /// only their y.
    /// </summary>
    private static Vector2 LoginBtnPos = new Vector2(1.6f, -2.86f);
    private static Vector2 InfoBtnPos = new Vector2(1.0f, -1.11f);

    #endregion


    #region 非MonoBehaviour特有方法

    /// <summary>
    /// The QA panel's visibility and LogMgr.debug are set from the same flag, so they change
    /// together.
    /// </summary>
    public static void OpenQA(bool isOpen)
    {
        Transform UICanvas = GameObject.Find("UICamera").transform;
        Transform qa = UICanvas.Find("QA");
        LogMgr.debug = isOpen;
        qa.gameObject.SetActive(isOpen);
    }

    public static void SwitchPlatform(string platform)
    {
        Transform UICanvas = GameObject.Find("UICamera").transform;

        Transform loginQQ = UICanvas.Find("Login/Style1/Btn_QQ");
        Transform loginWX = UICanvas.Find("Login/Style1/Btn_WX");

        Transform infoQQ = UICanvas.Find("PlayerData/Board1/Btn_QQ");
        Transform infoWX = UICanvas.Find("PlayerData/Board1/Btn_WX");

        // Only "WX" and "QQ" have cases; any other string leaves the buttons as they are. All four
        // Find paths must exist, because Find returns null for a missing child.
        switch (platform)
        {
            case "WX":
                loginWX.gameObject.SetActive(true);
                infoWX.gameObject.SetActive(true);

                // A Vector2 converts to a Vector3 with z set to 0, so these assignments also reset
                // the buttons' depth.
                loginQQ.localPosition = LoginBtnPos;
                infoQQ.localPosition = InfoBtnPos;
                break;
            case "QQ":
                loginWX.gameObject.SetActive(false);
                infoWX.gameObject.SetActive(false);

                // With LoginBtnPos (1.6, -2.86), the login QQ button moves to (0, -2.86),
                // horizontally centred once the WX button is hidden.
                loginQQ.localPosition = new Vector2(0.0f, LoginBtnPos.y);
                infoQQ.localPosition = new Vector2(0.0f, InfoBtnPos.y);
                break;
        }
    }

    public static void DeleteFolder(string dir)
    {
        // Only the contents of dir are removed, never dir itself. An entry whose path contains
        // "svn" is skipped, and a folder that still holds one stays.
        foreach (string d in Directory.GetFileSystemEntries(dir))
        {
            if (File.Exists(d))
            {
                if (d.Contains("svn"))
                {
                    continue;
                }
                FileInfo fi = new FileInfo(d);
                // The attribute flags are checked through their string form; read-only is cleared
                // first because File.Delete refuses a read-only file.
                if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
                File.Delete(d);
            }
            else
            {
                if (d.Contains("svn"))
                {
                    continue;
                }
                DirectoryInfo d1 = new DirectoryInfo(d);
                if (d1.GetFileSystemInfos().Length != 0)
                {
                    DeleteFolder(d1.FullName);
                }
                // Directory.Delete without the recursive flag needs an empty folder, which is why
                // the recursion above runs first and a folder still holding a skipped entry stays.
                if (d1.GetFileSystemInfos().Length == 0)
                {
                    Directory.Delete(d);
                }
            }
        }
    }

    public static void DeleteFile(string fileNameDir)
    {
        Debug.Log(fileNameDir);
        if (File.Exists(fileNameDir))
        {
            Debug.Log("DeleteFile");
            FileInfo fi = new FileInfo(fileNameDir);
            if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                fi.Attributes = FileAttributes.Normal;
            File.Delete(fileNameDir);
        }
    }

    public static void CopyDirectory(string sourcePath, string destinationPath)
    {
        DirectoryInfo info = new DirectoryInfo(sourcePath);
        // CreateDirectory does nothing if the folder already exists, so copying into an existing
        // tree is allowed.
        Directory.CreateDirectory(destinationPath);
        foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
        {
            String destName = Path.Combine(destinationPath, fsi.Name);
            if (fsi is FileInfo)
            {
                if (fsi.FullName.Contains("svn"))
                {
                    continue;
                }
                // File.Copy is called without overwrite, so a file that already exists at destName
                // makes it throw.
                File.Copy(fsi.FullName, destName);
            }
            else
            {
                if (fsi.FullName.Contains("svn"))
                {
                    continue;
                }
                // The nested folder is created here and then again at the start of the recursive
                // call, which is harmless.
                Directory.CreateDirectory(destName);
                CopyDirectory(fsi.FullName, destName);
            }
        }
    }

    public static void CopyFile(string sourcePath, string destinationPath)
    {
        if (File.Exists(sourcePath))
        {
            File.Copy(sourcePath, destinationPath);
        }
    }

    // xmlPath          xml路径
    // searchName       节点名称
    // changeValue      修改后的value
    public static void UpdateXML(string xmlPath, string searchName, string changeValue)
    {
        if (File.Exists(xmlPath))
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // file.
            doc.XmlResolver = null;
            doc.Load(xmlPath);
            XmlNodeList tableList = doc.GetElementsByTagName("meta-data");
            foreach (XmlElement type in tableList)
            {
                // Every meta-data element whose android:name matches is changed, not just the
                // first.
                if (type.GetAttribute("android:name") == searchName)
                {
                    type.SetAttribute("android:value", changeValue);
                }
            }
            // The document is saved even when nothing matched, which rewrites the file in the
            // formatting XmlDocument produces.
            doc.Save(xmlPath);
        }
    }

    /// <summary>
    /// 读取文件中的信息
    /// </summary>
    /// <param name="path">文件的目录文件地址</param>
    /// <param name="name">文件名</param>
    /// <returns>ArrayList集合，对txt文件的每一行都当做一个element</returns>
    public static ArrayList LoadFile(string path, string name)
    {
        StreamReader sr = null;
        try
        {
            // Path and name are joined with two slashes. Any failure to open the file, such as a
            // missing file or folder, returns null rather than an empty list.
            sr = System.IO.File.OpenText(path + "//" + name);
        }
        catch (Exception)
        {
            //路径与名称未找到文件则直接返回空
            return null;
        }
        string line;
        ArrayList arrlist = new ArrayList();
        while ((line = sr.ReadLine()) != null)
        {
            arrlist.Add(line);
        }
        sr.Close();
        sr.Dispose();
        return arrlist;

    }

    public static void CreateFile(string path, string name, string info)
    {
        StreamWriter sw;
        FileInfo t = new FileInfo(path + "//" + name);
        // A new file is created if none exists; otherwise info is added as a new line at the end,
        // so repeated calls accumulate lines.
        if (!t.Exists)
        {
            sw = t.CreateText();
        }
        else
        {
            sw = t.AppendText();
        }
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }

    #endregion
}

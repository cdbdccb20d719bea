using System;
using System.IO;
using System.Linq;
using SixMap;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and fresh game state, with the console captured.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Engine.Unload();
        PlayerPrefs.DeleteAll();
        DataManager.Names.Clear();
        DataManager.Sensitive.Clear();
        DataManager.CPList.Clear();
        DataManager.BPList.Clear();
        GameManager.SceneList.Clear();
        GameManager.CurrentScene = 0;
        GameManager.SkinID = 1;
        GameManager.isNew = false;
        GameManager.IsNoAd = false;
        GameManager.CurrentStarNum = 0;
        ClassicCtrl.bo_readRecord = false;
        AndroidJavaObject.payAnswer = "-1";
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Engine.Unload();
    }

    /// <summary>Loads the first scene as the example does and runs its first frames.</summary>
    protected Map[][] LoadBoard(bool classic = true)
    {
        if (classic)
        {
            GameManager.SceneList.Add(GameManager.SceneName.Classic);
            GameManager.CurrentScene = GameManager.SceneName.Classic;
        }
        Program.LoadScene();
        Engine.Run(0.1f);
        return GameManager.Instance.MapArray;
    }

    /// <summary>Active scene objects of that name.</summary>
    protected static GameObject[] Objects(string name)
    {
        return Engine.objects.Where(g => g.name == name && g.activeInHierarchy).ToArray();
    }
}

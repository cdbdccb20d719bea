// The host's part, played here instead of Unity: builds what the first scene holds, loads it, runs
// a few seconds of frames and prints what the screen holds. The game logic is the scripts' own.
using System;
using System.Collections.Generic;
using System.Linq;
using BelviNia;
using SixMap;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// LoadScene must run first: Run only drives objects already in the scene, and PrintScreen
    /// reads GameManager.Instance, which is set while LoadScene activates the roots.
    /// </summary>
    public static void Main()
    {
        LoadScene();
        // Three seconds at the default 0.02 step is about 150 frames, and Start methods run on the
        // first of them.
        Engine.Run(3f);
        PrintScreen();
    }

    /// <summary>Builds the first scene's objects inactive, wires them, then activates them.</summary>
    public static void LoadScene()
    {
        List<GameObject> roots = new List<GameObject>();
        // Roots start inactive and are collected, so adding components wakes nothing until every
        // field is wired; children keep their own active flag and wake with their root.
        Func<string, GameObject, GameObject> make = (name, parent) =>
        {
            GameObject g = new GameObject(name);
            if (parent == null)
            {
                g.SetActive(false);
                roots.Add(g);
            }
            else
            {
                g.transform.parent = parent.transform;
            }
            return g;
        };

        RandomHex rh = make("RandomHex", null).AddComponent<RandomHex>();
        make("GameEggsCtrl", null).AddComponent<GameEggsCtrl>();
        GameObject music = make("MusicCtrl", null);
        music.AddComponent<AudioSource>();
        MusicCtrl musicCtrl = music.AddComponent<MusicCtrl>();
        musicCtrl.Clips = Enumerable.Range(0, 8).Select(i => new AudioClip()).ToArray();
        musicCtrl.ExplodeClip = new AudioClip();
        make("LogMgr", null).AddComponent<LogMgr>();

        // The board cell template: it stays inactive, GameManager clones it.
        GameObject cell = new GameObject("Map");
        cell.SetActive(false);
        Map map = cell.AddComponent<Map>();
        cell.AddComponent<tk2dSprite>();
        cell.AddComponent<Collider>();
        GameObject hex = make("hex", cell);
        // Cloning copies each object's own active flag, so the hex child also starts hidden in
        // every board cell.
        hex.SetActive(false);
        // When GameManager clones the template, hex is redirected to the clone's own child sprite,
        // while rh, outside the cloned tree, stays the one shared RandomHex.
        map.hex = hex.AddComponent<tk2dSprite>();
        map.rh = rh;
        map.Hex_Compose = Resources.Load<GameObject>("Compose").GetComponent<Compose>();

        GameObject skins = make("Skins", null);
        GameManager manager = make("GameManager", null).AddComponent<GameManager>();
        // Cell and Skins must be set before the roots are activated below, because GameManager
        // builds the board in its Awake.
        manager.Cell = map;
        manager.Skins = Enumerable.Range(1, 4).Select(i => make("Skin" + i, skins).AddComponent<tk2dSpriteCollectionData>()).ToArray();

        GameObject ui = make("UICamera", null);
        make("QA", ui).SetActive(false);
        GameObject login = make("Style1", make("Login", ui));
        make("Btn_QQ", login);
        make("Btn_WX", login);
        GameObject board = make("Board1", make("PlayerData", ui));
        make("Btn_QQ", board);
        make("Btn_WX", board);

        GameObject promo = make("TJMiniCtrl", null);
        TJMiniCtrl mini = promo.AddComponent<TJMiniCtrl>();
        mini.SR = make("Icon", promo).AddComponent<SpriteRenderer>();
        mini.BtnClose = make("BtnClose", promo);

        make("RedSystemController", null).AddComponent<RedSystemController>();

        // Awake order follows creation order, so MusicCtrl and GameEggsCtrl publish their
        // instances before GameManager builds the board.
        foreach (GameObject g in roots)
        {
            g.SetActive(true);
        }
    }

    public static void PrintScreen()
    {
        Console.WriteLine("Board:");
        foreach (Map[] row in GameManager.Instance.MapArray)
        {
            // Pads shorter rows by one space per missing cell, which is half a single-digit cell's
            // width: the 5-cell top row gets 4 spaces and the 9-cell middle row none, so the rows
            // line up as a hexagon.
            Console.WriteLine(new string(' ', 9 - row.Length) + string.Join(" ", row.Select(m => m.Num)));
        }
        // Holds only what the last frame's OnGUI drew, since each frame clears it first.
        Console.WriteLine("GUI text: " + string.Join(" | ", GUI.drawn).Replace("\n", " "));
        Transform ui = GameObject.Find("UICamera").transform;
        foreach (string path in new[] { "QA", "Login/Style1/Btn_QQ", "Login/Style1/Btn_WX", "PlayerData/Board1/Btn_QQ", "PlayerData/Board1/Btn_WX" })
        {
            // Transform.Find reaches inactive objects, so QA can be reported; activeSelf is each
            // object's own flag and ignores hidden parents.
            Console.WriteLine("UICamera/" + path + (ui.Find(path).gameObject.activeSelf ? " shown" : " hidden"));
        }
        // GameObject.Find returns only active scene objects, so an inactive or destroyed icon
        // reads as hidden.
        GameObject icon = GameObject.Find("Icon");
        Console.WriteLine("Promo icon: " + (icon != null ? "shown" : "hidden"));
        RedSystemController red = RedSystemController.Instance;
        Console.WriteLine("Switches: comment " + (red.commentFlag ? "on" : "off") + ", promo " + (red.promoFlag ? "on" : "off"));
    }
}

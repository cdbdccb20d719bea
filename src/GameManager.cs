/*
 * Builds the hexagonal board when it wakes, after DataManager.Init: it clones the inactive Cell
 * template once per cell, places each clone, gives it its row, column and the shared jagged array,
 * and only then activates it. Neighbours are linked in a second pass, once every cell exists.
 * GetSkin maps SkinID onto the Skins array.
 */
using System.Collections.Generic;
using UnityEngine;
using SixMap;

/// <summary>
/// The start: loads the data and builds the hexagonal board from the cell template.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum SceneName
    {
        Classic = 1
    }

    public static GameManager Instance;
    public static int Length = 5;
    public static List<SceneName> SceneList = new List<SceneName>();
    public static SceneName CurrentScene;
    public static int MaxNum = 0;
    public static int CurrentStarNum = 0;
    // 1 to 4, matching the effects Ex/Ex1 to Ex/Ex4.
    public static int SkinID = 1;
    public static bool isNew = false;
    public static bool IsNoAd = false;
    public static string LocalAccountID = "";

    public Map Cell;
    public tk2dSpriteCollectionData[] Skins;
    public Map[][] MapArray;

    void Awake()
    {
        Instance = this;
        DataManager.Init();

        // Rows widen to the middle row (Length - 1) and narrow again.
        MapArray = new Map[Length * 2 - 1][];
        for (int v = 0; v < MapArray.Length; v++)
        {
            // Row v holds Length*2-1 cells minus its distance from the middle row: with Length 5,
            // the rows hold 5, 6, 7, 8, 9, 8, 7, 6 and 5 cells.
            MapArray[v] = new Map[Length * 2 - 1 - Mathf.Abs(Length - 1 - v)];
            for (int h = 0; h < MapArray[v].Length; h++)
            {
                Map m = Instantiate(Cell, transform.position, Quaternion.identity);
                m.transform.parent = transform;
                // Centres each row on x = 0, so a 5-cell row spans -2 to 2, and puts row 0 at y =
                // 4 with later rows lower.
                m.transform.localPosition = new Vector3(h - (MapArray[v].Length - 1) / 2f, Length - 1 - v, 0);
                m.Vertical = v;
                m.Horizontal = h;
                m.MapArray = MapArray;
                MapArray[v][h] = m;
                m.gameObject.SetActive(true);
            }
        }
        foreach (Map[] row in MapArray)
        {
            foreach (Map m in row)
            {
                m.SetArround();
            }
        }
    }

    public tk2dSpriteCollectionData GetSkin()
    {
        return Skins[SkinID - 1];
    }
}

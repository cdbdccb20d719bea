/*
 * Counts board events: a duplicate-free list of cells holding 7, and merged tiles tallied per
 * number. Awake publishes the last awakened instance.
 */
using System.Collections.Generic;
using UnityEngine;
using SixMap;

public class GameEggsCtrl : MonoBehaviour
{
    public static GameEggsCtrl instance;

    // Cells holding 7.
    public List<Map> SevenList = new List<Map>();
    // Tiles merged, by the number they held.
    public int[] ComposeCount = new int[9];

    void Awake()
    {
        instance = this;
    }

    public void AddSevenList(Map m)
    {
        if (!SevenList.Contains(m))
        {
            SevenList.Add(m);
        }
    }

    public void RemoveSevenList(Map m)
    {
        SevenList.Remove(m);
    }

    public void Compose(int num, int count)
    {
        // num must be 0 to 8, or the array access throws.
        ComposeCount[num] += count;
    }
}

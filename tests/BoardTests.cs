/*
 * Checks the hexagonal board's Map cells once the first scene has loaded. It covers the data files
 * read into DataManager, the cell layout and neighbour links, and what setting Num does to sprite,
 * collider, saved prefs and the sevens list. It also covers which placement styles fit, merges of
 * three equal tiles, the explosion, fit scoring, game events and reading a saved board back. Each
 * test starts from SceneTest's fresh scene, builds the board with LoadBoard and advances time with
 * Engine.Run, so delayed effects are asserted only after the frames that carry them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SixMap;
using UnityEngine;
using Xunit;

public class BoardTests : SceneTest
{
    /// <summary>
    /// A bare Hexagon for CheckAround. The merge tests read its bo_checkover flag, which is false
    /// while tiles are still flying and true once the merge has settled.
    /// </summary>
    static Hexagon NewHexagon()
    {
        return new GameObject("Hexagon").AddComponent<Hexagon>();
    }

    [Fact]
    public void Start_LoadsDataAndBuildsBoard()
    {
        // LoadBoard has already run 0.1 s of frames, so the Start methods have read the resource
        // files before these asserts.
        Map[][] board = LoadBoard();

        string res = Path.Combine(System.AppContext.BaseDirectory, "Resources");
        // Names holds PlayerName.txt one line per entry, and Sensitive holds Sensitive.txt cut at
        // each comma.
        Assert.Equal(File.ReadAllLines(Path.Combine(res, "PlayerName.txt")), DataManager.Names);
        Assert.Equal(File.ReadAllText(Path.Combine(res, "Sensitive.txt")).Split(','), DataManager.Sensitive);
        foreach (string file in new[] { "CPData", "BPData" })
        {
            // The fourth tab-separated column is score for CPData players and PKscore for BPData
            // players.
            List<Player> list = file == "CPData" ? DataManager.CPList : DataManager.BPList;
            string[] rows = File.ReadAllLines(Path.Combine(res, file + ".txt"));
            Assert.Equal(500, list.Count);
            // Row 0 of each file is skipped: player k - 1 comes from row k, so rows 1 to 500 fill
            // the list, with column 1 as the nickname.
            for (int k = 1; k <= 500; k++)
            {
                string[] cols = rows[k].Split('\t');
                Assert.Equal(cols[1], list[k - 1].nickname);
                Assert.Equal(int.Parse(cols[3]), file == "CPData" ? list[k - 1].score : list[k - 1].PKscore);
                // Gender is read for the first 50 rows only.
                Assert.Equal(k <= 50 ? (Player.GenderType)int.Parse(cols[2]) : Player.GenderType.Male, list[k - 1].gender);
            }
        }

        // Row lengths grow from 5 to 9 and shrink back, 61 cells in all.
        Assert.Equal(new[] { 5, 6, 7, 8, 9, 8, 7, 6, 5 }, board.Select(r => r.Length));
        foreach (Map m in board.SelectMany(r => r))
        {
            // Every cell shares the one board array and hangs under GameManager's transform.
            Assert.Same(board, m.MapArray);
            Assert.Same(GameManager.Instance.transform, m.transform.parent);
            // Corner and edge cells also list six entries, so an entry can name a coordinate off
            // the board; the filter below keeps only those on it.
            Assert.Equal(6, m.MapDic.Count);
            // Every neighbour on the board has this cell as its neighbour too.
            foreach (Vector2 v in m.MapDic.Values.Where(v => v.x >= 0 && v.x < 9 && v.y >= 0 && v.y < board[(int)v.x].Length))
            {
                // A neighbour's x is its row and y its column, matched against this cell's
                // Vertical and Horizontal.
                Assert.Contains(board[(int)v.x][(int)v.y].MapDic.Values, n => n.x == m.Vertical && n.y == m.Horizontal);
            }
        }
        // The first slot of the centre cell [4][4] is [3][3]; the chain test below also pairs it
        // with [3][4] in the shorter row above.
        Assert.Equal(new Vector2(3, 3), board[4][4].MapDic[0]);
    }

    [Fact]
    public void CellState_NumSetsSpriteColliderSevensAndSave()
    {
        // A freshly loaded cell shows sprite "0" from the current skin's collection.
        Map m = LoadBoard()[4][4];
        Assert.Same(GameManager.Instance.GetSkin(), m.tk2dsp.collection);
        Assert.Equal("0", m.tk2dsp.spriteName);

        // Filling a cell renames its sprite, disables its collider and, in Classic, saves Num
        // under a key built from the cell: "144" for board[4][4] here, "100" for board[0][0] and
        // "123" for board[2][3] in later tests.
        m.Num = 3;
        Assert.Equal("3", m.tk2dsp.spriteName);
        Assert.False(m.GetComponent<Collider>().enabled);
        Assert.Equal(3, PlayerPrefs.GetInt("144"));

        // Bo_choose leaves a filled cell at alpha 1; only an empty cell dims, to 128/255, as the
        // end of this test shows.
        m.Bo_choose = true;
        Assert.Equal(1f, m.tk2dsp.color.a);
        // Num 7 puts the cell in SevenList. Num 9 shows sprite "7" and adds an iTween shake, so
        // after 0.05 s of frames the cell sits off its Pos.
        m.Num = 7;
        Assert.Contains(m, GameEggsCtrl.instance.SevenList);
        m.Num = 9;
        Assert.Equal("7", m.tk2dsp.spriteName);
        Assert.NotNull(m.GetComponent<iTween>());
        Engine.Run(0.05f);
        Assert.NotEqual(m.Pos.x, m.transform.position.x);

        // Emptying the cell removes the shake, puts it back on Pos, drops it from SevenList and
        // turns its collider on again.
        m.Num = 0;
        Assert.Null(m.GetComponent<iTween>());
        Assert.Equal(m.Pos.x, m.transform.position.x);
        Assert.Empty(GameEggsCtrl.instance.SevenList);
        Assert.True(m.GetComponent<Collider>().enabled);
        m.Bo_choose = true;
        // 128/255 is about 0.502, compared to three decimals.
        Assert.Equal(128 / 255f, m.tk2dsp.color.a, 3);
        m.Bo_choose = false;
        Assert.Equal(1f, m.tk2dsp.color.a);
    }

    [Fact]
    public void CellState_OutsideClassicNothingIsSaved_NewGameHidesCells()
    {
        // Without the Classic scene, CurrentScene stays at SceneTest's 0. Num is then not saved,
        // so "100" still gives the -1 default, and with isNew set the cell's renderer and collider
        // are both off.
        GameManager.isNew = true;
        Map m = LoadBoard(false)[0][0];
        m.Num = 4;
        Assert.Equal(-1, PlayerPrefs.GetInt("100", -1));
        Assert.False(m.GetComponent<Renderer>().enabled);
        Assert.False(m.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void Placement_CheckEmptyOffersStylesThatFit()
    {
        // With every cell filled except the centre, the board-wide CheckEmpty offers only style 0,
        // the one style that needs no empty neighbour here.
        Map[][] board = LoadBoard();
        foreach (Map m in board.SelectMany(r => r))
        {
            m.Num = 1;
        }
        board[4][4].Num = 0;
        RandomHex rh = board[4][4].rh;
        foreach (Map m in board.SelectMany(r => r))
        {
            m.CheckEmpty(rh);
        }
        Assert.Equal(new[] { 0 }, rh.AllowStyle);

        // The list is cleared and only the centre is checked, so the result is what [4][4] alone
        // allows once [5][3] is free too.
        board[5][3].Num = 0;
        rh.AllowStyle.Clear();
        board[4][4].CheckEmpty(rh);
        Assert.Equal(new[] { 0, 3 }, rh.AllowStyle);
    }

    [Fact]
    public void Placement_FitStyleSidesAndBadMoves()
    {
        Map[][] board = LoadBoard();
        Map m = board[4][4];
        // Each style pairs the centre with a neighbour on side -1 or +1. Style 1 has [4][3] on -1,
        // style 2 has [3][3] on -1 and style 3 has [5][3] on -1. FitStyle with no side passes
        // while either side is free.
        board[4][3].Num = 1;
        Assert.False(m.FitStyle(1, -1));
        Assert.True(m.FitStyle(1, 1));
        Assert.True(m.FitStyle(1));
        board[3][3].Num = 1;
        Assert.False(m.FitStyle(2, -1));
        Assert.True(m.FitStyle(2, 1));
        board[5][3].Num = 1;
        Assert.False(m.FitStyle(3, -1));
        Assert.True(m.FitStyle(3, 1));
        board[4][5].Num = 1;
        // Once [4][5] is filled as well, both style-1 sides are taken and neither AllowStyle nor
        // FitStyle accepts it.
        Assert.False(m.AllowStyle(1));
        Assert.False(m.FitStyle(1));

        // A filled cell takes nothing; off the board is never empty.
        m.Num = 2;
        Assert.False(m.FitStyle(0));
        // Row 0 has columns 0 to 4 only, and there is no row 9.
        Assert.False(m.IsEmpty(new Vector2(-1, 0)));
        Assert.False(m.IsEmpty(new Vector2(0, 5)));
        Assert.False(m.IsEmpty(new Vector2(9, 0)));
        // Filling [1][1] takes style 2 away from the corner cell [0][0].
        Assert.True(board[0][0].AllowStyle(2));
        board[1][1].Num = 1;
        Assert.False(board[0][0].AllowStyle(2));

        // An inactive cell is not empty.
        Assert.True(m.IsEmpty(new Vector2(0, 1)));
        board[0][1].gameObject.SetActive(false);
        Assert.False(m.IsEmpty(new Vector2(0, 1)));
    }

    [Fact]
    public void Merge_ThreeEqualTilesFlyIntoTheCentre()
    {
        Map[][] board = LoadBoard();
        // Two 2s beside a 2 in the centre make three equal tiles. The two outer ones fly in as
        // Compose clones while the centre keeps its 2 until they land.
        Map c = board[4][4];
        board[4][3].Num = 2;
        board[4][5].Num = 2;
        c.Num = 2;
        Hexagon h = NewHexagon();

        c.CheckAround(c, h);
        Assert.Equal(2, Objects("Compose(Clone)").Length);
        Assert.Equal("2", Objects("Compose(Clone)")[0].GetComponent<tk2dSprite>().spriteName);
        Assert.Same(GameManager.Instance.GetSkin(), Objects("Compose(Clone)")[0].GetComponent<tk2dSprite>().collection);
        Assert.False(Objects("Compose(Clone)")[0].GetComponent<Compose>().bo_Opponent);
        // The outer cells empty at once, but the centre's raise and bo_checkover wait for the
        // flight. The merge sound is Clips[1], and ComposeCount[2] records three tiles.
        Assert.Equal(0, board[4][3].Num);
        Assert.Equal(2, c.Num);
        Assert.False(h.bo_checkover);
        Assert.Same(MusicCtrl.Instance.Clips[1], MusicCtrl.Instance.GetComponent<AudioSource>().clip);
        Assert.Equal(3, GameEggsCtrl.instance.ComposeCount[2]);

        // After 0.35 s the tiles have landed: the centre is 3, FitLevel is 1 as for a lone tile,
        // and Combo is back to 0 because no second merge followed.
        Engine.Run(0.35f);
        Assert.Equal(3, c.Num);
        Assert.Empty(Objects("Compose(Clone)"));
        Assert.True(h.bo_checkover);
        Assert.Equal(1, c.FitLevel);
        Assert.Equal(0, c.Combo);
    }

    [Fact]
    public void Merge_ChainRaisesComboAndShowsPopup()
    {
        Map[][] board = LoadBoard();
        // The 3 made from the 2s matches the 3s at [3][3] and [3][4], so a second merge starts on
        // its own. At 0.35 s Combo is 2 with sound Clips[2]. At 0.7 s the centre is 4, a "Combo
        // x2" popup shows and MaxNum is 4.
        Map c = board[4][4];
        board[4][3].Num = 2;
        board[4][5].Num = 2;
        board[3][3].Num = 3;
        board[3][4].Num = 3;
        c.Num = 2;

        c.CheckAround(c, NewHexagon());
        Engine.Run(0.35f);
        Assert.Equal(2, c.Combo);
        Assert.Same(MusicCtrl.Instance.Clips[2], MusicCtrl.Instance.GetComponent<AudioSource>().clip);
        Engine.Run(0.35f);
        Assert.Equal(4, c.Num);
        Assert.Equal(0, board[3][3].Num);
        Assert.Equal("Combo x2", Objects("AddScore(Clone)").Single().GetComponent<TextMesh>().text);
        Assert.Equal(4, GameManager.MaxNum);
    }

    [Fact]
    public void Merge_NoMergeSetsFitLevels_BattleSideFromTurn()
    {
        // A pair does not merge: both cells get FitLevel 2, a lone 5 at [0][0] gets 1, and a combo
        // left from before is reset to 0.
        Map[][] board = LoadBoard(false);
        Map c = board[4][4];
        c.Num = 5;
        board[4][3].Num = 5;
        c.combo = 3;
        c.CheckAround(c);
        Assert.Equal(2, c.FitLevel);
        Assert.Equal(2, board[4][3].FitLevel);
        Assert.Equal(0, c.Combo);
        board[0][0].Num = 5;
        board[0][0].CheckAround(board[0][0]);
        Assert.Equal(1, board[0][0].FitLevel);

        // With bo_MyTurn false, the third 5 merges and the flying tiles are marked as the
        // opponent's.
        BattleCtrl.Instance.bo_MyTurn = false;
        board[4][5].Num = 5;
        c.CheckAround(c);
        Assert.True(Objects("Compose(Clone)")[0].GetComponent<Compose>().bo_Opponent);
    }

    [Fact]
    public void Explosion_AtEightClearsTheNeighbourhood()
    {
        Map[][] board = LoadBoard();
        // The three 7s end in an explosion. It scores +3 and +5 for the filled neighbours [3][3]
        // and [5][4] and +8 for the centre, leaves every cell at 0, adds one star and empties
        // SevenList.
        Map c = board[4][4];
        board[4][3].Num = 7;
        board[4][5].Num = 7;
        board[3][3].Num = 3;
        board[5][4].Num = 5;
        c.Num = 7;
        Hexagon h = NewHexagon();

        c.CheckAround(c, h);
        Engine.Run(0.7f);
        // The skin-1 effect Ex1 hangs on the centre at local z -0.15. bo_checkover turns true
        // between 0.7 s and 1.2 s, and the effect is gone by 1.7 s.
        GameObject fx = Objects("Ex1(Clone)").Single();
        Assert.Same(c.transform, fx.transform.parent);
        Assert.Equal(-0.15f, fx.transform.localPosition.z, 3);
        Assert.Equal(new[] { "+3", "+5", "+8" }, Objects("AddScore(Clone)").Select(g => g.GetComponent<TextMesh>().text).OrderBy(t => t));
        Assert.True(board.SelectMany(r => r).All(m => m.Num == 0));
        Assert.Equal(1, GameManager.CurrentStarNum);
        Assert.Empty(GameEggsCtrl.instance.SevenList);
        Assert.False(h.bo_checkover);
        Engine.Run(0.5f);
        Assert.True(h.bo_checkover);
        Engine.Run(0.5f);
        Assert.Empty(Objects("Ex1(Clone)"));
    }

    [Theory]
    [InlineData(1, 1f)]
    [InlineData(2, 0.8f)]
    [InlineData(3, 1f)]
    [InlineData(4, 0.5f)]
    public void Explosion_EffectOffsetAndLifetime(int skin, float life)
    {
        GameObject fx = Object.Instantiate(Resources.Load("Ex/Ex" + skin), new Vector3(1, 2, 0), Quaternion.identity) as GameObject;
        Assert.Equal(-0.15f, fx.transform.localPosition.z, 3);
        // Each skin's effect is placed at local z -0.15 whatever the spawn point. Skin 2 is also
        // turned, with quaternion x -0.707.
        Assert.Equal(skin == 2 ? -0.707f : 0f, fx.transform.localRotation.x, 3);
        // An effect lives life seconds: it is still active 0.05 s before that and destroyed 0.05 s
        // after.
        Engine.Run(life - 0.05f);
        Assert.True(fx.activeInHierarchy);
        Engine.Run(0.1f);
        Assert.True(fx == null);
    }

    [Fact]
    public void Scoring_CheckFitNumSortsCellsByNeighbourFit()
    {
        Map[][] board = LoadBoard();
        Map m = board[4][4];
        List<Map> good = new List<Map>(), bad = new List<Map>();
        board[4][3].Num = 2;
        board[4][3].FitLevel = 2;
        m.CheckFitNum(2, 0, 0, good, bad);
        Assert.Equal(2, m.FitLevel0);
        Assert.Equal(new[] { m }, good);

        board[4][3].FitLevel = 1;
        m.CheckFitNum(2, 0, 1, good, bad);
        Assert.Equal(1, m.FitLevel1);
        Assert.Equal(new[] { m }, bad);

        // Neither list is cleared between calls. Of these three calls, exactly one more adds to
        // bad and none adds to good.
        m.CheckFitNum(3, 0, 0, good, bad);
        m.CheckFitNum(3, 0, 0, good, bad, 1);
        board[4][3].CheckFitNum(2, 0, 0, good, bad, 5);
        Assert.Single(good);
        Assert.Equal(2, bad.Count);
    }

    [Fact]
    public void Events_RestartGameOverResurrectionClearAll()
    {
        Map[][] board = LoadBoard();
        Map m = board[2][3];
        m.Num = 6;
        // GameOver saves 0 under "123" while the tile itself stays; Resurrection writes the 6
        // back.
        GameEventManager.TriggerGameOver();
        Assert.Equal(0, PlayerPrefs.GetInt("123"));
        Assert.Equal(6, m.Num);
        GameEventManager.TriggerResurrection();
        Assert.Equal(6, PlayerPrefs.GetInt("123"));

        // Restart empties the cell and leaves a hex clone with the old sprite that fades and
        // grows. At 0.15 s its alpha is between 0.1 and 0.9 and its scale between 1.05 and 1.45;
        // by 0.35 s it is removed.
        GameEventManager.TriggerGameRestart();
        Assert.Equal(0, m.Num);
        tk2dSprite fade = Objects("hex(Clone)").Single().GetComponent<tk2dSprite>();
        Assert.Equal("6", fade.spriteName);
        Assert.Same(GameManager.Instance.GetSkin(), fade.collection);
        Engine.Run(0.15f);
        Assert.InRange(fade.color.a, 0.1f, 0.9f);
        Assert.InRange(fade.scale.x, 1.05f, 1.45f);
        Engine.Run(0.2f);
        Assert.Empty(Objects("hex(Clone)"));

        // ClearAll destroys every Map(Clone), so m now compares equal to null.
        GameEventManager.TriggerClearAll();
        Assert.Empty(Objects("Map(Clone)"));
        Assert.True(m == null);
    }

    [Fact]
    public void Resume_SavedClassicBoardIsReadBack()
    {
        // These keys give [4][4] a 5 at FitLevel 2 and [0][0] a 3. With bo_readRecord set,
        // LoadBoard reads them back, and the sum of 8 shows no other cell was filled.
        PlayerPrefs.SetInt("144", 5);
        PlayerPrefs.SetInt("fitlevel144", 2);
        PlayerPrefs.SetInt("100", 3);
        ClassicCtrl.bo_readRecord = true;
        Map[][] board = LoadBoard();
        Assert.Equal(5, board[4][4].Num);
        Assert.Equal(2, board[4][4].FitLevel);
        Assert.Equal(3, board[0][0].Num);
        Assert.Equal(8, board.SelectMany(r => r).Sum(m => m.Num));
    }
}

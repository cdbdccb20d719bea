/*
 * Each instance is one hexagonal board cell whose value Num is 0 when empty, 1 to 7 when it holds
 * a piece, and 8 at the moment it blasts. All cells share the jagged MapArray and, once SetArround
 * has run, know their six neighbour coordinates through MapDic. Calling CheckAround with a cell as
 * its own center flood-fills the same-valued cells into that cell's SameMap. Three or more of them
 * merge into the center, which goes up one after a delay and checks again, so merges can chain.
 * Reaching 8 explodes the cell and its occupied neighbours. Smaller groups leave FitLevel weights
 * that CheckFitNum later adds up for empty candidate cells, while AllowStyle, FitStyle and
 * CheckEmpty test which placement shapes fit around empty cells.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SixMap
{
    public class Map : MonoBehaviour {
        public tk2dSprite tk2dsp;
        public tk2dSprite hex;
        /// <summary>
        /// Shared grid indexed [Vertical][Horizontal]. It has Length*2-1 rows of varying length,
        /// which is why every lookup checks bounds per row.
        /// </summary>
        public Map[][] MapArray;
        /// <summary>
        /// Keyed by the int value of Arround. The values are neighbour coordinates that may lie
        /// outside the board, so readers must bounds-check them.
        /// </summary>
        public Dictionary<int,Vector2> MapDic = new Dictionary<int, Vector2>();
        /// <summary>
        /// Only meaningful on the cell acting as center of a CheckAround. Other cells are added to
        /// the center's list, not their own.
        /// </summary>
        public List<Map> SameMap = new List<Map>();
        public RandomHex rh;
        public Compose Hex_Compose;
        /// <summary>
        /// Home position captured in Initial. The Num setter snaps the cell back here to undo any
        /// shake.
        /// </summary>
        public Vector3 Pos;
        /// <summary>
        /// Writing this field directly skips the popup logic in Combo.
        /// </summary>
        public int combo = 0;
        /// <summary>
        /// Piece handed to CheckAround while a merge chain runs from this cell. Its bo_checkover
        /// stays false until the chain ends.
        /// </summary>
        private Hexagon _hex;

        /// <summary>
        /// Setting a higher value above 1 shows a combo popup 0.3 s later.
        /// </summary>
        public int Combo
        {
            get
            {
                return combo;
            }
            set
            {
                // A popup only appears when the value rises past 1. For example, 0→1 shows
                // nothing, 1→2 shows "2", and resetting to 0 never shows one. The value is
                // captured by the lambda, so the popup shows the number that was set, even if
                // Combo changes during the delay.
                if (combo < value && value > 1)
                {
                    StartCoroutine(MyFunction.DelayDo(()=>{
                        GameObject _combotext = Instantiate(Resources.Load("AddScore"),transform.position,Quaternion.identity) as GameObject;
                        _combotext.transform.localScale = transform.parent.localScale;
                        _combotext.GetComponent<AddScore>().SetCombo(value);
                    },0.3f));
                }
                combo = value;
            }
        }

        public int num = 0;

        public int Num
        {
            get
            {
                return num;
            }
            set
            {
                // Stopping tweens and restoring Pos first cancels a running shake, so every
                // assignment leaves the cell at its home spot.
                iTween.Stop(gameObject);
                transform.position = Pos;
                num = value;

                // Values 8 and above skip the sprite change and collider toggle. The cell keeps
                // its previous sprite and collider state and only shakes.
                if (num < 8)
                {
                    if (num == 0)
                    {
                        // Emptying a cell also clears its FitLevel weight and re-enables the
                        // collider, so only empty cells take input.
                        GameEggsCtrl.instance.RemoveSevenList(this);
                        FitLevel = 0;
                        tk2dsp.color = new Color32(255, 255, 255, 255);
                        GetComponent<Collider>().enabled = true;
                    }
                    else
                    {
                        if (num == 7)
                        {
                            // Only the exact value 7 joins the list. The list is left when the
                            // cell is set back to 0.
                            GameEggsCtrl.instance.AddSevenList(this);
                        }
                        tk2dsp.color = new Color32(255, 255, 255, 255);
                        GetComponent<Collider>().enabled = false;
                    }
                    tk2dsp.SetSprite(num.ToString());
                }
                else
                {
                    // Shake size follows the board's scale on x, so it looks the same at any board
                    // size.
                    iTween.ShakePosition(gameObject, new Vector3(0.1f, 0.1f, 0f) * transform.parent.localScale.x, 0.2f);
                }

                // Saved under the Classic scene number plus row plus column; with two-digit indices
                // keys can collide, e.g. row 1 col 11 and row 11 col 1 both give "1111".
                if (GameManager.SceneList.Contains(GameManager.SceneName.Classic))
                {
                    PlayerPrefs.SetInt(((int)GameManager.SceneName.Classic).ToString() + Vertical.ToString() + Horizontal.ToString(), value);
                }
            }
        }

        public bool bo_choose = false;

        /// <summary>
        /// Row index. Row Length-1 is the middle, widest row.
        /// </summary>
        public int Vertical = 0;
        /// <summary>
        /// Column index within the row.
        /// </summary>
        public int Horizontal = 0;

        public bool Bo_choose
        {
            get
            {
                return bo_choose;
            }
            set
            {
                bo_choose = value;
                // Only empty cells show the half-transparent highlight. Occupied cells keep their
                // colour whatever the flag.
                if(Num == 0)
                {
                    if (bo_choose)
                    {
                        tk2dsp.color = new Color32(255, 255, 255, 128);
                    }
                    else
                    {
                        tk2dsp.color = new Color32(255, 255, 255, 255);
                    }
                }
            }
        }

        public bool Bo_Empty
        {
            get
            {
                // An inactive cell counts as filled, so disabled cells act as walls for every
                // emptiness test.
                return Num == 0 && gameObject.activeSelf;
            }
        }
        /// <summary>
        /// Names the six neighbour slots. Their int values are the keys of MapDic.
        /// </summary>
        private enum Arround
        { 
            UpLeft,
            UpRight,
            MidLeft,
            MidRight,
            LowLeft,
            LowRight
        }
        void Awake()
        {
            tk2dsp = GetComponent<tk2dSprite>();
        }
        void OnEnable()
        {
            // Each subscription here has a matching removal in OnDisable, so disabled or destroyed
            // cells stop reacting to game events.
            GameEventManager.GameOver += GameOver;
            // A restart runs Clear, which fades out any piece and empties the cell.
            GameEventManager.GameRestart += Clear;
            GameEventManager.ClearAll += ClearAll;
            GameEventManager.Resurrection += Resurrection;
        }

        void OnDisable()
        {
            GameEventManager.GameOver -= GameOver;
            GameEventManager.GameRestart -= Clear;
            GameEventManager.ClearAll -= ClearAll;
            GameEventManager.Resurrection -= Resurrection;
        }

        // Use this for initialization
        void Start()
        {
            Initial();
        }

        void Initial()
        {
            // Must come before Num is assigned, because the Num setter moves the cell to Pos.
            Pos = transform.position;
            if (GameManager.CurrentScene == GameManager.SceneName.Classic)
            {
                if (ClassicCtrl.bo_readRecord)
                {
                    // The current scene is Classic, so this is the key that the writes use.
                    Num = PlayerPrefs.GetInt(((int)GameManager.CurrentScene).ToString() + Vertical.ToString() + Horizontal.ToString(), 0);
                }
                else
                {
                    Num = 0;
                }
            }

            // Draws the sprite for Num in the current skin. Outside Classic, Num keeps its
            // serialized value.
            SetSkin();
            if (GameManager.SceneList.Contains(GameManager.SceneName.Classic))
            {
                FitLevel = PlayerPrefs.GetInt("fitlevel" + ((int)GameManager.SceneName.Classic).ToString() + Vertical.ToString() + Horizontal.ToString(), 0);
            }

            // Resets the highlight colour through the property.
            Bo_choose = false;           
            if (GameManager.isNew)
            {
                // For a new player the cell is hidden and unclickable until something else turns
                // it back on.
                GetComponent<Collider>().enabled = false;
                tk2dsp.GetComponent<Renderer>().enabled = false;
            }
        }

        /// <summary>
        /// Must run once per cell before any neighbour lookup, because AllowStyle and FitStyle
        /// index MapDic directly. A second call throws, since Dictionary.Add rejects keys that
        /// already exist.
        /// </summary>
        public void SetArround()
        {
            MapDic.Add((int)Arround.MidLeft, new Vector2(Vertical, Horizontal - 1));
            MapDic.Add((int)Arround.MidRight, new Vector2(Vertical, Horizontal + 1));

            // Rows above the middle get longer going down. The row above is one shorter, so its
            // neighbours sit at columns h-1 and h, and the row below sits at h and h+1.
            if (Vertical < GameManager.Length - 1)
            {
                MapDic.Add((int)Arround.UpLeft, new Vector2(Vertical - 1, Horizontal - 1));
                MapDic.Add((int)Arround.UpRight, new Vector2(Vertical - 1, Horizontal));
                MapDic.Add((int)Arround.LowLeft, new Vector2(Vertical + 1, Horizontal));
                MapDic.Add((int)Arround.LowRight, new Vector2(Vertical + 1, Horizontal + 1));
            }
            else if (Vertical == GameManager.Length - 1)
            {
                MapDic.Add((int)Arround.UpLeft, new Vector2(Vertical - 1, Horizontal - 1));
                MapDic.Add((int)Arround.UpRight, new Vector2(Vertical - 1, Horizontal));
                MapDic.Add((int)Arround.LowLeft, new Vector2(Vertical + 1, Horizontal - 1));
                MapDic.Add((int)Arround.LowRight, new Vector2(Vertical + 1, Horizontal));
            }
            else
            {
                MapDic.Add((int)Arround.UpLeft, new Vector2(Vertical - 1, Horizontal));
                MapDic.Add((int)Arround.UpRight, new Vector2(Vertical - 1, Horizontal + 1));
                MapDic.Add((int)Arround.LowLeft, new Vector2(Vertical + 1, Horizontal - 1));
                MapDic.Add((int)Arround.LowRight, new Vector2(Vertical + 1, Horizontal));
            }
        }


        /// <summary>
        /// Called on each merged cell other than the center. It spawns the sliding animation toward
        /// the target and then empties this cell.
        /// </summary>
        public void Compose(Map target, int combo)
        {
            Compose _Hex_Compose = Instantiate(Hex_Compose, transform.position, Quaternion.identity);
            _Hex_Compose.transform.localScale = transform.parent.localScale;
            if (GameManager.SceneList.Contains(GameManager.SceneName.Classic))
            {
                // The side credited for the merge comes from the spawner in Classic and from the
                // turn flag in battle.
                _Hex_Compose.bo_Opponent = rh.bo_Opponent;
            }
            else {
                _Hex_Compose.bo_Opponent = !BattleCtrl.Instance.bo_MyTurn;
            }
            // Num is read here before it is reset to 0 below, so the animation carries the cell's
            // old value.
            _Hex_Compose.Set(target.transform.position, Num, combo);
            if (_hex != null)
            {
                // Releases any piece this cell was holding.
                _hex.bo_checkover = true;
                _hex = null;
            }
            Num = 0;
        }

        /// <summary>
        /// Adds to the spawner's shared list every style that fits at this empty cell, never twice.
        /// Calling it over all cells builds the union. Style 0 is added for any empty cell.
        /// </summary>
        public void CheckEmpty(RandomHex _rh)
        {
            if (Bo_Empty)
            {
                if (!_rh.AllowStyle.Contains(0))
                {
                    _rh.AllowStyle.Add(0);
                }
                if (!_rh.AllowStyle.Contains(1)&&AllowStyle(1))
                {
                    _rh.AllowStyle.Add(1);
                }
                if (!_rh.AllowStyle.Contains(2) && AllowStyle(2))
                {
                    _rh.AllowStyle.Add(2);
                }
                if (!_rh.AllowStyle.Contains(3) && AllowStyle(3))
                {
                    _rh.AllowStyle.Add(3);
                }
               
            }
        }

        /// <summary>
        /// Style 0 tests this cell itself. Styles 1 to 3 test only whether either cell of an
        /// opposite neighbour pair is empty, not this cell. Any other style returns false.
        /// </summary>
        public bool AllowStyle(int style)
        {
            if(style == 0)
            {
                if (Bo_Empty)
                {
                    return true;
                }
            }
            else if (style == 1)
            {
                if (IsEmpty(MapDic[(int)Arround.MidLeft]) || IsEmpty(MapDic[(int)Arround.MidRight]))
                {
                    return true;
                }
            }
            else if (style == 2)
            {
                if (IsEmpty(MapDic[(int)Arround.UpLeft]) || IsEmpty(MapDic[(int)Arround.LowRight]))
                {
                    return true;
                }
            }
            else if (style == 3)
            {
                if (IsEmpty(MapDic[(int)Arround.UpRight]) || IsEmpty(MapDic[(int)Arround.LowLeft]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// secStyle picks the side the second half must use: -1 or 1 demands that particular
        /// neighbour be empty, and 0 accepts either side that AllowStyle already found.
        /// </summary>
        public bool FitStyle(int style,int secStyle = 0)
        {
            if (Bo_Empty&&AllowStyle(style))
            {
                if (style == 0)
                {
                    return true;
                }
                else if (style == 1)
                {
                    if (secStyle == -1 && !IsEmpty(MapDic[(int)Arround.MidLeft]))
                    {
                        return false;
                    }
                    if (secStyle == 1 && !IsEmpty(MapDic[(int)Arround.MidRight]))
                    {
                        return false;
                    }
                    return true;
                }
                else if (style == 2)
                {
                    if (secStyle == -1 && !IsEmpty(MapDic[(int)Arround.UpLeft]))
                    {
                        return false;
                    }
                    if (secStyle == 1 && !IsEmpty(MapDic[(int)Arround.LowRight]))
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    if (secStyle == -1 && !IsEmpty(MapDic[(int)Arround.LowLeft]))
                    {
                        return false;
                    }
                    if (secStyle == 1 && !IsEmpty(MapDic[(int)Arround.UpRight]))
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        public bool IsEmpty(Vector2 v2)
        {
            int n1 = (int)v2.x;
            int n2 = (int)v2.y;
            // Coordinates off the board count as not empty, so edge cells cannot place a piece
            // across the rim. For example, with Length 5, rows 0 to 8 are valid.
            if (n1 >= 0 && n1 < GameManager.Length * 2 - 1)
            {
                if (n2 >= 0 && n2 < MapArray[n1].Length)
                {
                    return MapArray[n1][n2].Bo_Empty;
                }
            }
            return false;
        }

        /// <summary>
        /// Recursive flood fill. Every call adds the matching neighbours of this cell to
        /// center.SameMap, and only the center resets the list and acts on the final count.
        /// </summary>
        public void CheckAround(Map center, Hexagon h = null)
        {
            if (center == this)
            {
                SameMap.Clear();
                SameMap.Add(this);
            }
            foreach (KeyValuePair<int, Vector2> v2 in MapDic)
            {
                GetMapNum(v2.Value, center);
            }
            if (center == this)
            {
                // For example, placing a 3 beside two connected 3s gives a count of 3. The other
                // two slide in and empty, and after 0.3 s the center becomes 4.
                if (SameMap.Count > 2)
                {
                    GameEggsCtrl.instance.Compose(Num, SameMap.Count);
                    if (h != null)
                    {
                        _hex = h;
                        h.bo_checkover = false;
                    }
                    // Raising Combo before the Compose calls lets every merged cell and the popup
                    // use the chain's new depth.
                    Combo += 1;

                    foreach (Map m in SameMap)
                    {
                        if (m != this)
                        {
                            m.Compose(center, Combo);
                        }
                        else {

                            MusicCtrl.Instance.Play(Combo, false);

                            StartCoroutine(MyFunction.DelayDo(() => {

                                // The check happens after the delay, so a cell emptied in the
                                // meantime does not grow.
                                if (Num > 0)
                                {
                                    Num++;
                                    if (Num > GameManager.MaxNum)
                                        GameManager.MaxNum = Num;
                                    // Reaching 8 explodes instead of merging. Otherwise the old
                                    // piece fades out and the cell checks again with the same
                                    // piece, which chains combos.
                                    if (Num == 8)
                                    {
                                        StartCoroutine(MyFunction.DelayDo(()=>{
                                            ExplodeAround(h);
                                        },0.2f));
                                    }
                                    else
                                    {
                                        InstantiateHex();
                                        CheckAround(this, h);
                                    }
                                }
                            
                            },0.3f));                      
                        }
                    }
                }
                else {
                    // A pair marks both cells with weight 2 and a lone cell gets weight 1. These
                    // are the values CheckFitNum adds up.
                    if (SameMap.Count == 2)
                    {
                        foreach (Map m in SameMap)
                        {
                            m.FitLevel = 2;
                        }
                    }
                    else {
                        FitLevel = 1;
                    }
                    // The chain is over, so the held piece is released at once and the combo
                    // resets.
                    if (h != null)
                    {
                        _hex = null;
                        h.bo_checkover = true;
                    }
                    Combo = 0;
                }
            }
        }

        /// <summary>
        /// After 0.1 s it shows the score popup with the cell's value and the combo, plays the fade
        /// and empties the cell. Num is read when the delay ends.
        /// </summary>
        public void Explode(int combo)
        {
           
            StartCoroutine(MyFunction.DelayDo(()=>{
                GameObject _combotext = Instantiate(Resources.Load("AddScore"),transform.position,Quaternion.identity) as GameObject;
                _combotext.transform.localScale = transform.parent.localScale;
                if (GameManager.SceneList.Contains(GameManager.SceneName.Classic))
                {
                    _combotext.GetComponent<AddScore>().SetNum(Num, combo, rh.bo_Opponent);
                }
                else {
                    _combotext.GetComponent<AddScore>().SetNum(Num, combo, !BattleCtrl.Instance.bo_MyTurn);
                }
                InstantiateHex();
                Num = 0;
            },0.1f));

        }


        private void ExplodeAround(Hexagon h = null)
        {
            // The effect prefab is chosen by the skin id and parented to the cell, so it follows
            // the cell's transform.
            GameObject fx = Instantiate(Resources.Load("Ex/Ex"+GameManager.SkinID.ToString()), transform.position, Quaternion.identity) as GameObject;
            fx.transform.localScale = transform.parent.localScale;
            fx.transform.parent = transform;
            // Combo is still the chain value here and in the neighbour loop. It is zeroed only at
            // the end.
            Explode(Combo);
            foreach (KeyValuePair<int, Vector2> v2 in MapDic)
            {     
                GetMapExplode(v2.Value);
            }
            
            if (GameManager.CurrentScene == GameManager.SceneName.Classic)
            {
                GameManager.CurrentStarNum++;
            }
            MusicCtrl.Instance.PlayExplode();

            // The piece is released only after the blasts have had time to play.
            StartCoroutine(MyFunction.DelayDo(()=>{
                if (h != null)
                {
                    _hex = null;
                    h.bo_checkover = true;
                }
            },0.5f));
           
            Combo = 0;
        }

        public void GetMapExplode(Vector2 v2)
        {
            int n1 = (int)v2.x;
            int n2 = (int)v2.y;
            // Empty neighbours are skipped, so only occupied cells around the blast score and
            // clear.
            if (n1 >= 0 && n1 < GameManager.Length * 2 - 1 && n2 >= 0 && n2 < MapArray[n1].Length && MapArray[n1][n2].Num != 0)
            {
                MapArray[n1][n2].Explode(Combo);
            }
        }


        public void GetMapNum(Vector2 v2, Map center)
        {
            int n1 = (int)v2.x;
            int n2 = (int)v2.y;

            if (n1 >= 0 && n1 < GameManager.Length * 2 - 1 && n2 >= 0 && n2 < MapArray[n1].Length)
            {
                Map m = MapArray[n1][n2];
                // The SameMap check stops the recursion from revisiting cells. Off-board
                // coordinates are ignored.
                if (m.Num == Num && !center.SameMap.Contains(m))
                {
                    center.SameMap.Add(m);
                    m.CheckAround(center);
                }
            } 
        }

        public int fitlevel = 0;

        /// <summary>
        /// The merge weight of this cell, saved under "fitlevel" plus the same scene, row and
        /// column digits as Num.
        /// </summary>
        public int FitLevel
        {
            get 
            {
                return fitlevel;
            }
            set
            {
                fitlevel = value;
                if (GameManager.SceneList.Contains(GameManager.SceneName.Classic))
                {
                    PlayerPrefs.SetInt("fitlevel" + ((int)GameManager.SceneName.Classic).ToString() + Vertical.ToString() + Horizontal.ToString(), value);
                }
            }
        }

        /// <summary>
        /// Running totals for two candidate pieces, chosen by hexID.
        /// </summary>
        public int FitLevel0 = 0;
        public int FitLevel1 = 0;
        public int HexID = 0;

        /// <summary>
        /// For an empty cell that fits the style, it starts the total for hexID at def and adds the
        /// FitLevel of each neighbour holding value n. A total of exactly 1 puts the cell in
        /// mArrayBad, and more than 1 puts it in mArray. For example, with def 0 and one neighbour
        /// of weight 2, the total is 2 and the cell goes to mArray. Only hexID 0 or 1 can put the
        /// cell into a list.
        /// </summary>
        public void CheckFitNum(int n,int style,int hexID ,List<Map> mArray,List<Map> mArrayBad,int def = 0)
        {
            
            if (Bo_Empty&&FitStyle(style,0))
            {
                 if (hexID == 0)
                 {
                     FitLevel0 = def;
                 }
                 else {
                     FitLevel1 = def;
                 }
                 // Must be set before the loop, because CheckNum chooses the total by this field.
                 HexID = hexID;

                 foreach (KeyValuePair<int, Vector2> v2 in MapDic)
                {
                    CheckNum(v2.Value,n);
                }
                if ((HexID == 0 && FitLevel0 == 1) || (HexID == 1 && FitLevel1 == 1))
                {
                    mArrayBad.Add(this);
                }
                else if ((HexID == 0 && FitLevel0 > 1) || (HexID == 1 && FitLevel1 > 1))
                {
                    mArray.Add(this);
                }
            }
          
        }

        public void CheckNum(Vector2 v2,int n)
        {
            int n1 = (int)v2.x;
            int n2 = (int)v2.y;

            if (n1 >= 0 && n1 < GameManager.Length * 2 - 1 && n2 >= 0 && n2 < MapArray[n1].Length)
            {
                if (MapArray[n1][n2].Num == n)
                {
                    if (HexID == 0)
                    {
                        // A matching neighbour with weight 0 adds nothing.
                        FitLevel0 += MapArray[n1][n2].FitLevel;
                    }
                    else
                    {
                        FitLevel1 += MapArray[n1][n2].FitLevel;
                    }
                }
            }
        }

        private void ClearAll()
        {
            // Removes the cell at once, which also unsubscribes it through OnDisable.
            DestroyImmediate(gameObject);
        }

        private void Resurrection()
        {
            if (GameManager.SceneList.Contains(GameManager.SceneName.Classic))
            {
                // Saves the current value under the same key the Num setter uses.
                PlayerPrefs.SetInt(((int)GameManager.SceneName.Classic).ToString() + Vertical.ToString() + Horizontal.ToString(), Num);
            }
        }

        private void GameOver()
        {
            if (GameManager.SceneList.Contains(GameManager.SceneName.Classic))
            {
                // Zeroes the saved value only. The cell on screen keeps its Num.
                PlayerPrefs.SetInt(((int)GameManager.SceneName.Classic).ToString() + Vertical.ToString() + Horizontal.ToString(), 0);
            }
        }

        public void Clear()
        {
            // An empty cell is left alone, so no fade effect plays for it.
            if (Num > 0)
            {
                InstantiateHex();
                Num = 0;
            }
            return;
        }

        /// <summary>
        /// Spawns a copy of the piece sprite at the template's own position, then fades and grows
        /// it over 0.3 s before destroying it. Callers must run this before setting Num to 0, so
        /// the copy shows the old value.
        /// </summary>
        private void InstantiateHex()
        {
            h = Instantiate(hex, hex.transform.position, Quaternion.identity);
            h.transform.localScale = transform.parent.localScale;
            // The value is clamped to 1..7, so a value of 8 shows the 7 sprite.
            h.SetSprite(GameManager.Instance.GetSkin(),Mathf.Clamp(Num, 1, 7).ToString());
            // The tween runs on the copy but calls Disappear on this cell, which changes whatever
            // copy h currently points to.
            iTween.ValueTo(h.gameObject,iTween.Hash("from",0,"to",1,"time",0.3f,"easetype",iTween.EaseType.linear,"onupdate","Disappear","onupdatetarget",gameObject)
                );
            h.gameObject.SetActive(true);
            Destroy(h.gameObject, 0.3f);
        }

        private void Disappear(float value)
        {
            // At value 0.5 the scale is 1.25 and the alpha is 0.5.
            float _scale = Mathf.Lerp(1, 1.5f, value);
            float _alpha= Mathf.Lerp(1, 0, value);
            h.color = new Color(1,1,1,_alpha);
            h.scale = new Vector3(_scale,_scale,1);
        }

        /// <summary>
        /// The last spawned fade copy, shared by InstantiateHex and Disappear.
        /// </summary>
        private tk2dSprite h;

        private void SetSkin()
        {
            // The sprite name is the value's text in the current skin.
            tk2dsp.SetSprite(GameManager.Instance.GetSkin(),Num.ToString());
        }
    }
}

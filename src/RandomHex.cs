using System.Collections.Generic;
using UnityEngine;

public class RandomHex : MonoBehaviour
{
    // Piece styles that still fit somewhere on the board.
    public List<int> AllowStyle = new List<int>();
    public bool bo_Opponent = false;
}

/*
 * Carries a single boolean flag, set to true by default.
 */
using UnityEngine;

public class Hexagon : MonoBehaviour
{
    public bool bo_checkover = true;
}

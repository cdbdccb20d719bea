/*
 * Holds one turn flag, shared through the scene-wide MonoSingleton instance.
 */
using BelviNia.LANLANIA;

public class BattleCtrl : MonoSingleton<BattleCtrl>
{
    public bool bo_MyTurn = true;
}

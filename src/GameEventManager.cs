/*
 * Static game-wide events: each Trigger method calls every handler subscribed to its event and
 * does nothing when there is none.
 */
using System;

public static class GameEventManager
{
    public static event Action GameOver;
    public static event Action GameRestart;
    public static event Action ClearAll;
    public static event Action Resurrection;

    public static void TriggerGameOver()
    {
        if (GameOver != null) GameOver();
    }

    public static void TriggerGameRestart()
    {
        if (GameRestart != null) GameRestart();
    }

    public static void TriggerClearAll()
    {
        if (ClearAll != null) ClearAll();
    }

    public static void TriggerResurrection()
    {
        if (Resurrection != null) Resurrection();
    }
}

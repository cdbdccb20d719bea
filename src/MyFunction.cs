/*
 * Builds a coroutine that runs an action once after a delay in seconds.
 */
using System;
using System.Collections;
using UnityEngine;

public static class MyFunction
{
    public static IEnumerator DelayDo(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}

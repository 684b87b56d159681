/*
 * Process-wide coin and level counters, saved and restored by PersistData.
 */
using UnityEngine;

public static class GameData
{
    public static int coins;
    public static int level;
}

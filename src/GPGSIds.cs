/*
 * Holds the leaderboard ID string as a compile-time constant.
 */
using UnityEngine;

public static class GPGSIds
{
    public const string leaderboard_leaderboard = "YOUR_LEADERBOARD_ID";
}

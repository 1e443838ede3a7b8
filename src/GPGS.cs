/*
 * Holds achievement and leaderboard identifiers as named string constants, so other code refers to
 * each ID by field name instead of repeating the string.
 */
using UnityEngine;
public static class GPGS
{
    // 업적 ID들
    public const string achievement_incredible = "YOUR_ACHIEVEMENT_ID_INCREDIBLE";
    public const string achievement_advanced = "YOUR_ACHIEVEMENT_ID_ADVANCED";
    public const string achievement_encyclopedia = "YOUR_ACHIEVEMENT_ID_ENCYCLOPEDIA";
    public const string achievement_newbie = "YOUR_ACHIEVEMENT_ID_NEWBIE";
    public const string achievement_master_of_memory = "YOUR_ACHIEVEMENT_ID_MASTER_OF_MEMORY";
    // 리더보드 ID들
    public const string leaderboard_easy = "YOUR_LEADERBOARD_ID_EASY";
    /// <summary>
    /// Because these are const, each value is copied into the code that uses it at compile time, so
    /// changing one requires recompiling its callers.
    /// </summary>
    public const string leaderboard_highscore = "YOUR_LEADERBOARD_ID_HIGHSCORE";
    public const string leaderboard_hard = "YOUR_LEADERBOARD_ID_HARD";
    public const string leaderboard_highscore_2 = "YOUR_LEADERBOARD_ID_HIGHSCORE_2";
}

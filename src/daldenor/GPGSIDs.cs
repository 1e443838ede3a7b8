/*
 * Holds string constants for achievement and leaderboard identifiers, so callers refer to each one
 * by field name instead of repeating the literal.
 */
namespace daldenor {
    public static class GPGSIDs
    {
        /// <summary>
        /// Being const, these values are copied into calling code at compile time, so changing one
        /// means recompiling every assembly that uses it.
        /// </summary>
        public const string achievement_incredible = "ACHIEVEMENT_INCREDIBLE_ID";
        public const string achievement_advanced = "ACHIEVEMENT_ADVANCED_ID";
        public const string leaderboard_leaderboard = "LEADERBOARD_LEADERBOARD_ID";
        public const string achievement_encyclopedia = "ACHIEVEMENT_ENCYCLOPEDIA_ID";
        public const string achievement_newbie = "ACHIEVEMENT_NEWBIE_ID";
        public const string achievement_master_of_memory = "ACHIEVEMENT_MASTER_OF_MEMORY_ID";
        public const string leaderboard_easy = "LEADERBOARD_EASY_ID";
        public const string leaderboard_highscore = "LEADERBOARD_HIGHSCORE_ID";
        public const string leaderboard_hard = "LEADERBOARD_HARD_ID";
        /// <summary>
        /// Its string differs from leaderboard_highscore's, so the two fields never name the same
        /// identifier.
        /// </summary>
        public const string leaderboard_highscore_2 = "LEADERBOARD_HIGHSCORE_2_ID";
    }
}

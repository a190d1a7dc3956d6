/// <summary>
/// Holds 61 compile-time string constants used as identifiers: 21 whose names start with
/// leaderboard_ and 40 whose names start with achievement_, declared in no particular order.
/// Because they are const, each value is copied into the code that references it when that code is
/// compiled, so a changed value reaches another assembly only after that assembly is rebuilt. The
/// class is static and has no state or methods, so every use is a plain field read.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Leaderboard constants for levels 01 through 19 are spread across the class rather than
    /// listed in number order, so search by the two-digit suffix when looking for one.
    /// </summary>
    public const string leaderboard_level_09 = "YOUR_LEADERBOARD_LEVEL_09_ID";
    public const string leaderboard_level_14 = "YOUR_LEADERBOARD_LEVEL_14_ID";
    public const string leaderboard_level_15 = "YOUR_LEADERBOARD_LEVEL_15_ID";
    public const string leaderboard_level_16 = "YOUR_LEADERBOARD_LEVEL_16_ID";
    public const string achievement_improved_magnit = "YOUR_ACHIEVEMENT_IMPROVED_MAGNIT_ID";
    public const string achievement_amazing_result = "YOUR_ACHIEVEMENT_AMAZING_RESULT_ID";
    public const string achievement_good_improve = "YOUR_ACHIEVEMENT_GOOD_IMPROVE_ID";
    /// <summary>
    /// Each value repeats the constant's name in upper case between YOUR_ and _ID, so a value can
    /// be matched back to its constant by text alone.
    /// </summary>
    public const string leaderboard_level_01 = "YOUR_LEADERBOARD_LEVEL_01_ID";
    public const string achievement_lets_start_the_journey = "YOUR_ACHIEVEMENT_LETS_START_THE_JOURNEY_ID";
    public const string leaderboard_level_03 = "YOUR_LEADERBOARD_LEVEL_03_ID";
    public const string leaderboard_level_04 = "YOUR_LEADERBOARD_LEVEL_04_ID";
    public const string leaderboard_level_05 = "YOUR_LEADERBOARD_LEVEL_05_ID";
    public const string achievement_slowmo_experience = "YOUR_ACHIEVEMENT_SLOWMO_EXPERIENCE_ID";
    public const string leaderboard_level_07 = "YOUR_LEADERBOARD_LEVEL_07_ID";
    public const string leaderboard_level_08 = "YOUR_LEADERBOARD_LEVEL_08_ID";
    /// <summary>
    /// Tiered achievements put a double underscore before the tier number in the constant name but
    /// only a single underscore in the value; tiers run 1 to 3.
    /// </summary>
    public const string achievement_special_agent__1 = "YOUR_ACHIEVEMENT_SPECIAL_AGENT_1_ID";
    public const string achievement_jumper__1 = "YOUR_ACHIEVEMENT_JUMPER_1_ID";
    public const string achievement_jumper__2 = "YOUR_ACHIEVEMENT_JUMPER_2_ID";
    /// <summary>
    /// All three tiers of this series sit together, unlike special_agent, whose tiers 2 and 3
    /// appear much further down.
    /// </summary>
    public const string achievement_the_pursuit_of_stars__1 = "YOUR_ACHIEVEMENT_THE_PURSUIT_OF_STARS_1_ID";
    public const string achievement_the_pursuit_of_stars__2 = "YOUR_ACHIEVEMENT_THE_PURSUIT_OF_STARS_2_ID";
    public const string achievement_the_pursuit_of_stars__3 = "YOUR_ACHIEVEMENT_THE_PURSUIT_OF_STARS_3_ID";
    public const string achievement_jumper__3 = "YOUR_ACHIEVEMENT_JUMPER_3_ID";
    public const string achievement_hovering_in_the_air__1 = "YOUR_ACHIEVEMENT_HOVERING_IN_THE_AIR_1_ID";
    public const string achievement_hovering_in_the_air__2 = "YOUR_ACHIEVEMENT_HOVERING_IN_THE_AIR_2_ID";
    public const string achievement_hovering_in_the_air__3 = "YOUR_ACHIEVEMENT_HOVERING_IN_THE_AIR_3_ID";
    public const string achievement_keep_moving = "YOUR_ACHIEVEMENT_KEEP_MOVING_ID";
    public const string leaderboard_level_10 = "YOUR_LEADERBOARD_LEVEL_10_ID";
    public const string leaderboard_level_11 = "YOUR_LEADERBOARD_LEVEL_11_ID";
    public const string leaderboard_level_12 = "YOUR_LEADERBOARD_LEVEL_12_ID";
    public const string leaderboard_level_13 = "YOUR_LEADERBOARD_LEVEL_13_ID";
    /// <summary>
    /// The nine tiered series (special_agent, jumper, the_pursuit_of_stars, hovering_in_the_air,
    /// high_speed, artifact_collector, on_the_edge_of_danger, winner, collector) each define
    /// exactly tiers 1, 2 and 3, which gives 27 tiered constants and 13 achievements with no tier.
    /// </summary>
    public const string achievement_high_speed__1 = "YOUR_ACHIEVEMENT_HIGH_SPEED_1_ID";
    public const string achievement_high_speed__2 = "YOUR_ACHIEVEMENT_HIGH_SPEED_2_ID";
    public const string achievement_high_speed__3 = "YOUR_ACHIEVEMENT_HIGH_SPEED_3_ID";
    public const string leaderboard_level_17 = "YOUR_LEADERBOARD_LEVEL_17_ID";
    public const string leaderboard_level_18 = "YOUR_LEADERBOARD_LEVEL_18_ID";
    public const string leaderboard_level_19 = "YOUR_LEADERBOARD_LEVEL_19_ID";
    public const string achievement_safety_is_near = "YOUR_ACHIEVEMENT_SAFETY_IS_NEAR_ID";
    public const string leaderboard_level_02 = "YOUR_LEADERBOARD_LEVEL_02_ID";
    /// <summary>
    /// Training and best_experience are the only two leaderboard constants whose names carry no
    /// level number.
    /// </summary>
    public const string leaderboard_level_training = "YOUR_LEADERBOARD_LEVEL_TRAINING_ID";
    public const string achievement_artifact_collector__1 = "YOUR_ACHIEVEMENT_ARTIFACT_COLLECTOR_1_ID";
    public const string achievement_artifact_collector__2 = "YOUR_ACHIEVEMENT_ARTIFACT_COLLECTOR_2_ID";
    public const string achievement_artifact_collector__3 = "YOUR_ACHIEVEMENT_ARTIFACT_COLLECTOR_3_ID";
    public const string achievement_good_start = "YOUR_ACHIEVEMENT_GOOD_START_ID";
    public const string achievement_special_agent__2 = "YOUR_ACHIEVEMENT_SPECIAL_AGENT_2_ID";
    public const string achievement_special_agent__3 = "YOUR_ACHIEVEMENT_SPECIAL_AGENT_3_ID";
    public const string achievement_high_experience = "YOUR_ACHIEVEMENT_HIGH_EXPERIENCE_ID";
    public const string achievement_fast_experience = "YOUR_ACHIEVEMENT_FAST_EXPERIENCE_ID";
    public const string achievement_first_gold_pack = "YOUR_ACHIEVEMENT_FIRST_GOLD_PACK_ID";
    public const string leaderboard_best_experience = "YOUR_LEADERBOARD_BEST_EXPERIENCE_ID";
    public const string achievement_improved_acceleration = "YOUR_ACHIEVEMENT_IMPROVED_ACCELERATION_ID";
    public const string achievement_on_the_edge_of_danger__1 = "YOUR_ACHIEVEMENT_ON_THE_EDGE_OF_DANGER_1_ID";
    public const string achievement_on_the_edge_of_danger__2 = "YOUR_ACHIEVEMENT_ON_THE_EDGE_OF_DANGER_2_ID";
    public const string achievement_on_the_edge_of_danger__3 = "YOUR_ACHIEVEMENT_ON_THE_EDGE_OF_DANGER_3_ID";
    public const string achievement_winner__1 = "YOUR_ACHIEVEMENT_WINNER_1_ID";
    public const string achievement_winner__2 = "YOUR_ACHIEVEMENT_WINNER_2_ID";
    public const string achievement_winner__3 = "YOUR_ACHIEVEMENT_WINNER_3_ID";
    public const string achievement_collector__1 = "YOUR_ACHIEVEMENT_COLLECTOR_1_ID";
    public const string achievement_collector__2 = "YOUR_ACHIEVEMENT_COLLECTOR_2_ID";
    public const string achievement_collector__3 = "YOUR_ACHIEVEMENT_COLLECTOR_3_ID";
    public const string achievement_improved_jumping = "YOUR_ACHIEVEMENT_IMPROVED_JUMPING_ID";
    /// <summary>
    /// Level 06 is declared last, after all the achievement series, so the numbered levels 01 to 19
    /// are complete only once this line is counted.
    /// </summary>
    public const string leaderboard_level_06 = "YOUR_LEADERBOARD_LEVEL_06_ID";
}

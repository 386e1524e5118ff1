/// <summary>
/// Holds five achievement identifiers and one leaderboard identifier as const strings, which the
/// compiler copies into every call site that uses them.
/// </summary>
public static class GPGSIds {
    public const string achievement_logro5 = "ACHIEVEMENT_LOGRO5_ID";
    public const string leaderboard_leaderboard = "LEADERBOARD_ID";
    public const string achievement_logro1 = "ACHIEVEMENT_LOGRO1_ID";
    public const string achievement_logro2 = "ACHIEVEMENT_LOGRO2_ID";
    public const string achievement_logro3 = "ACHIEVEMENT_LOGRO3_ID";
    public const string achievement_logro4 = "ACHIEVEMENT_LOGRO4_ID";
}

/// <summary>
/// Leaderboard time windows: today, a week, or all time, zero to two.
/// </summary>
public enum GPBoardTimeSpan{
		TODAY = 0,
		WEEK = 1,
		ALL_TIME = 2,
}

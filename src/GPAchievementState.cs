/// <summary>
/// Achievement visibility states: unlocked, revealed or hidden, numbered zero to two.
/// </summary>
public enum GPAchievementState{
		STATE_UNLOCKED = 0,
		STATE_REVEALED = 1,
		STATE_HIDDEN = 2,
}

/// <summary>
/// Achievement kinds: standard, numbered zero, or incremental, numbered one, as enum values.
/// </summary>
public enum GPAchievementType{
		TYPE_STANDARD = 0,
		TYPE_INCREMENTAL = 1,
}

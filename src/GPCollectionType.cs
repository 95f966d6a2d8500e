/// <summary>
/// Collection scope values: friends, numbered zero, or global, numbered one.
/// </summary>
public enum GPCollectionType{
		FRIENDS = 0,
		GLOBAL = 1,
}

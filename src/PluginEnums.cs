/// <summary>
/// Explicit values keep each result's number fixed if the members are reordered.
/// </summary>
public enum AndroidDialogResult
{
		YES = 0,
		NO = 1,
		RATED = 2,
		REMIND = 3,
		DECLINED = 4,
		CLOSED = 5
}

public enum GoogleGenger{
    Female,
    Male,
    Unknown
}

/// <summary>
/// Constants that describe profile picture/image size.
/// </summary>
public enum FacebookProfileImageSize {
    large,
    normal,
    small,
    square
}

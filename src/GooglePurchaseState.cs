/// <summary>
/// Purchase outcome states: purchased, canceled or refunded, numbered zero to two.
/// </summary>
public enum GooglePurchaseState{
    PURCHASED = 0,
    CANCELED = 1,
    REFUNDED = 2,
}

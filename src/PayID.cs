/// <summary>
/// The pay ids; each value indexes its product string in Platform.coinSkus.
/// </summary>
public enum PayID
{
    ADFREE = 0,
    BigFree = 1,
}

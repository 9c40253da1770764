public static class Platform
{
    /// <summary>
    /// One product string for each PayID value, in that order.
    /// </summary>
    public static readonly string[] coinSkus = { "adfree", "bigfree" };
}

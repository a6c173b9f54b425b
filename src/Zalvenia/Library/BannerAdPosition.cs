namespace Zalvenia.Library
{
    /// <summary>
    /// Where the banner is shown; AndroidBridge passes it to the SDK as "b" or "t".
    /// </summary>
    public enum BannerAdPosition
    {
        BOTTOM,
        TOP,
    }
}

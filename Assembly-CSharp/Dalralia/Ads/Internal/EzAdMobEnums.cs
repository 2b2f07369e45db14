namespace Dalralia.Ads.Internal
{
    public enum EzAdMobAdSizeEnum
    {
        Banner,
        MediumRectangle,
        IABBanner,
        Leaderboard,
        SmartBanner,
        CustomSize
    }

    public enum EzAdMobAdPositionEnum
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
        Custom
    }

    /// <summary>
    /// Numbered as the ad SDK's Gender, which EzAdMobSupport casts it to.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    /// <summary>
    /// Unkown and Unspecified are one value: default settings send no child-directed tag.
    /// </summary>
    public enum TagForChildDirectedTreatment
    {
        Unkown = 0,
        Unspecified = Unkown,
        True,
        False
    }
}

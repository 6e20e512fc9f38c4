/// <summary>
/// Banner placement values, TOP or BOTTOM, numbered from 1.
/// </summary>
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2,
}

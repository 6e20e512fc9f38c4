/// <summary>
/// Banner size options; TABLET_BANNER is marked Obsolete in favour of LARGE_BANNER, so any use of
/// it draws a warning.
/// </summary>
public enum IronSourceBannerSize
{
     BANNER = 1,
     LARGE_BANNER = 2,
     RECTANGLE_BANNER = 3,

     [System.Obsolete("TABLET_BANNER is deprecated - use LARGE_BANNER instead.")]
     TABLET_BANNER = 4,

     SMART_BANNER = 5,
}

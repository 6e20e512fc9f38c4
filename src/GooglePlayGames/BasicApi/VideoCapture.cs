/*
 * Enums for video quality, capture mode and capture overlay state, each reserving -1 for Unknown.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoQualityLevel
    {
        Unknown = -1, SD = 0, HD = 1, XHD = 2, FullHD = 3
    }

    public enum VideoCaptureMode
    {
        Unknown = -1, File = 0, Stream = 1
    }

    public enum VideoCaptureOverlayState
    {
        Unknown = -1, Shown = 1, Started = 2, Stopped = 3, Dismissed = 4}
}

namespace GooglePlayGames.BasicApi
{
  /// <summary>
  /// Unknown is -1, so zero is the real File mode, not an unset value.
  /// </summary>
  public enum VideoCaptureMode
  {
    Unknown = -1,
    // Captures to a file.
    File = 0,
    // Captures to a stream.
    Stream = 1
  }

  public enum VideoCaptureOverlayState
  {
    Unknown = -1,
    Shown = 1,
    Started = 2,
    Stopped = 3,
    Dismissed = 4
  }

  public enum VideoQualityLevel
  {
    Unknown = -1,
    SD = 0,
    HD = 1,
    XHD = 2,
    FullHD = 3
  }
}

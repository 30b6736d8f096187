using System.Diagnostics;

namespace IOSystem
{
  /// <summary>
  /// Time measuring.
  /// </summary>
  public static class IOTime
  {
    /// <summary>
    /// The watch that runs from the first use of this class.
    /// </summary>
    private static readonly Stopwatch MyWatch = Stopwatch.StartNew();

    /// <summary>
    /// Gets a monotonic count of milliseconds (not affected by changes of the clock).
    /// </summary>
    public static long MilliTicks { get { return MyWatch.ElapsedMilliseconds; } }
  }
}

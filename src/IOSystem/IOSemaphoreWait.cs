namespace IOSystem
{
  /// <summary>
  /// How IOSemaphore.WaitMultiple ended.
  /// </summary>
  public enum IOSemaphoreWait
  {
    /// <summary>
    /// The semaphore was taken: another side has signalled.
    /// </summary>
    Notify,

    /// <summary>
    /// ExitSet was called: the waiter is asked to stop.
    /// </summary>
    CodeExit,

    /// <summary>
    /// The wait failed.
    /// </summary>
    Failed
  }
}

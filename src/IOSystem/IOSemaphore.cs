using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public class IOSemaphore
  {
    public static bool Exists(string Name) { throw new NotImplementedException(); }
    public bool Create(string Name, int InitialCount, int MaximumCount) { throw new NotImplementedException(); }
    public IOSemaphoreWait WaitMultiple() { throw new NotImplementedException(); }
    public void Reset(int Count) { throw new NotImplementedException(); }
    public void ExitSet() { throw new NotImplementedException(); }
    public void ExitReset() { throw new NotImplementedException(); }
    public void Release() { throw new NotImplementedException(); }
  }
}

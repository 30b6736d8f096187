using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDThread
  {
    public delegate void ResultHandle(TDThread Sender, object Object);
    public event ResultHandle ResultEvent;
    public event ResultHandle UpdateEvent;
    public object ThreadObject { get; set; }
    public bool StateRun { get; private set; }
    public void Run(object Object) { throw new NotImplementedException(); }
    protected virtual void OnThreadWork() { }
    protected void Update(object Object) { throw new NotImplementedException(); }
    public void Stop() { throw new NotImplementedException(); }
    public void StopWait() { throw new NotImplementedException(); }
    public void Close() { throw new NotImplementedException(); }
    public void ExitStopWait() { throw new NotImplementedException(); }
    public void ExitClose() { throw new NotImplementedException(); }
  }
}

using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TDDraw;
using TDFileShredder;

namespace FileShredder.Tests
{
  /// <summary>
  /// Opens the main window as TDFileShredderWindow.Run does (Install with a command line) on a
  /// fresh settings folder and a fresh work folder, and reaches its private parts for the job
  /// tests. Dispose releases the window as the exit does and removes the work folder.
  /// </summary>
  public sealed class WindowHelper : IDisposable
  {
    /// <summary>
    /// The window under test.
    /// </summary>
    public readonly TDFileShredderWindow Window = new TDFileShredderWindow();

    /// <summary>
    /// A fresh folder for the test's files.
    /// </summary>
    public readonly string Folder = NewFolder("JobFolder");

    /// <summary>
    /// Points the settings at a fresh folder, so no test reads another's settings.
    /// </summary>
    public WindowHelper()
    {
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder("JobSettings"));
      TDSetting.ForgetModules();
    }

    /// <summary>
    /// A new empty folder under the temp folder.
    /// </summary>
    public static string NewFolder(string Name)
    {
      return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Name + Guid.NewGuid().ToString("N"))).FullName;
    }

    /// <summary>
    /// Installs the window on these arguments, as Run does.
    /// </summary>
    public bool Install(params string[] Arguments)
    {
      return Window.Install(new TDCommandLine(Arguments));
    }

    /// <summary>
    /// A private field of the window.
    /// </summary>
    public T Get<T>(string Name)
    {
      return (T)typeof(TDFileShredderWindow).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);
    }

    /// <summary>
    /// Calls a private method of the window (or a static one), throwing what it throws.
    /// </summary>
    public object Call(string Name, params object[] Arguments)
    {
      MethodInfo Method = typeof(TDFileShredderWindow).GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
      try
      {
        return Method.Invoke(Method.IsStatic ? null : Window, Arguments);
      }
      catch (TargetInvocationException Error)
      {
        ExceptionDispatchInfo.Capture(Error.InnerException).Throw();
        throw;
      }
    }

    /// <summary>
    /// Clicks the left mouse button on the middle of Area of Target, as a person does.
    /// </summary>
    public static void Click(Control Target, System.Drawing.Rectangle Area)
    {
      MouseEventArgs Args = new MouseEventArgs(MouseButtons.Left, 1, Area.X + Area.Width / 2, Area.Y + Area.Height / 2, 0);
      foreach (string Name in new[] { "OnMouseDown", "OnMouseUp" })
        typeof(Control).GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Target, new object[] { Args });
    }

    /// <summary>
    /// Pumps the window messages until Done is true; fails after a timeout.
    /// </summary>
    public static void Pump(Func<bool> Done, int Milliseconds = 10000)
    {
      DateTime End = DateTime.Now.AddMilliseconds(Milliseconds);
      while (!Done())
      {
        if (DateTime.Now > End) throw new TimeoutException();
        Application.DoEvents();
        Thread.Sleep(10);
      }
    }

    /// <summary>
    /// Releases the window as the exit does, and removes the work and settings folders.
    /// </summary>
    public void Dispose()
    {
      if (Get<NotifyIcon>("MyTaskIcon") != null && Get<object>("MyShredderThread") != null) Call("Release");
      // Release's Application.Exit leaves a quit message that (under Mono) would end the next
      // modal loop at once, in a later test: take it, as the ended Application.Run would.
      Application.DoEvents();
      if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
      Directory.Delete(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), true);
    }
  }
}

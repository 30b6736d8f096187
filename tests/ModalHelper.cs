using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace FileShredder.Tests
{
  /// <summary>
  /// Answers modal dialogs in tests: while Show runs, a Windows Forms timer on the same thread
  /// (ShowDialog pumps its messages) hands every newly opened modal window to Answer, which reads
  /// it and presses a button (Press) or closes it.
  /// </summary>
  public static class ModalHelper
  {
    /// <summary>
    /// Runs Show and lets Answer handle each modal window it opens (nested ones too), once each.
    /// An exception in Answer closes that window and is thrown again after Show returns.
    /// </summary>
    public static void Run(Action Show, Action<Form> Answer)
    {
      HashSet<Form> Answered = new HashSet<Form>();
      Exception Error = null;
      using (Timer Timer = new Timer { Interval = 50 })
      {
        Timer.Tick += delegate
        {
          Form Dialog = Application.OpenForms.Cast<Form>().LastOrDefault(F => F.Modal && F.Visible);
          if (Dialog == null || !Answered.Add(Dialog)) return;
          try { Answer(Dialog); }
          catch (Exception E) { Error = Error ?? E; Dialog.Close(); }
        };
        Timer.Start();
        Show();
      }
      if (Error != null) ExceptionDispatchInfo.Capture(Error).Throw();
    }

    /// <summary>
    /// Presses the button labelled Text in Dialog.
    /// </summary>
    public static void Press(Form Dialog, string Text)
    {
      All(Dialog).OfType<Button>().First(B => B.Text == Text).PerformClick();
    }

    /// <summary>
    /// The non-empty texts of Control and of all controls inside it, in order.
    /// </summary>
    public static List<string> Texts(Control Control)
    {
      return All(Control).Where(C => !(C is Form) && C.Text != "").Select(C => C.Text).ToList();
    }

    /// <summary>
    /// Control and all controls inside it, parents first.
    /// </summary>
    public static IEnumerable<Control> All(Control Control)
    {
      return new[] { Control }.Concat(Control.Controls.Cast<Control>().SelectMany(All));
    }
  }
}

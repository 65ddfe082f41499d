/*
 * Runs Configuration2Xml.exe inside a fresh AppDomain. Start passes the answers in as domain data
 * and calls Install in that domain, which redirects the console and hooks Application.Idle. While
 * the program's modal dialogs pump messages, OnIdle records and answers each new form. After the
 * exe returns, Collect puts the output and the recorded dialogs back into domain data for Start to
 * read, and the domain is unloaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JetBrains.dotTrace.Configuration2Xml.Tests
{
  using Application = System.Windows.Forms.Application;

  /// <summary>
  /// What one run of the program printed and returned, and each dialog it showed: the accept
  /// button's text, then Name=value for each text box and check box.
  /// </summary>
  public sealed class ProgramRun
  {
    public int ExitCode;
    public string Output;
    public string[] Dialogs;
  }

  /// <summary>
  /// Starts Configuration2Xml.exe as a user does, in a domain of its own; each answer drives the
  /// next dialog: "Cancel", or Name=value pairs, separated by ';', to fill in before accepting.
  /// </summary>
  public static class ProgramRunner
  {
    /// <summary>
    /// Install, OnIdle and Collect all run inside the child domain, and static fields exist
    /// separately in each AppDomain, so every run starts with its own copies.
    /// </summary>
    private static StringWriter myOutput;
    private static Queue<string> myAnswers;
    private static List<string> myDialogs;

    public static ProgramRun Start(string[] answers, params string[] args)
    {
      var directory = AppDomain.CurrentDomain.BaseDirectory;
      // Setting ApplicationBase to the test directory makes the exe and its dependencies load from
      // there.
      var domain = AppDomain.CreateDomain("Configuration2Xml", null, new AppDomainSetup { ApplicationBase = directory });
      try
      {
        // The answers must be set before Install runs, because Install reads them from this domain
        // data.
        domain.SetData("answers", answers);
        domain.DoCallBack(Install);
        // The exe's entry point runs on this thread with the given arguments, and its return value
        // becomes the exit code.
        var exitCode = domain.ExecuteAssembly(Path.Combine(directory, "Configuration2Xml.exe"), args);
        domain.DoCallBack(Collect);
        return new ProgramRun { ExitCode = exitCode, Output = (string)domain.GetData("output"), Dialogs = (string[])domain.GetData("dialogs") };
      }
      finally
      {
        // The domain is unloaded in finally, so a run that throws still leaves nothing behind.
        AppDomain.Unload(domain);
      }
    }

    private static void Install()
    {
      myOutput = new StringWriter();
      Console.SetOut(myOutput);
      myAnswers = new Queue<string>((string[])AppDomain.CurrentDomain.GetData("answers"));
      myDialogs = new List<string>();
      Application.Idle += OnIdle;
    }

    private static void Collect()
    {
      AppDomain.CurrentDomain.SetData("output", myOutput.ToString());
      AppDomain.CurrentDomain.SetData("dialogs", myDialogs.ToArray());
    }

    private static void OnIdle(object sender, EventArgs e)
    {
      // The last open form is the most recently shown dialog.
      var form = Application.OpenForms.Cast<Form>().LastOrDefault();
      // Idle fires repeatedly. A non-null Tag marks a form that has already been handled (even the
      // first one, whose Tag is a boxed 0), so each dialog is recorded and answered only once.
      if (form == null || !form.Visible || form.Tag != null)
        return;
      form.Tag = myDialogs.Count;
      // The editors sit inside a panel, not directly on the form, hence the recursive search.
      var editors = Descendants(form).Where(control => control is TextBox || control is CheckBox);
      myDialogs.Add(string.Join("|", new[] { ((Button)form.AcceptButton).Text }.Concat(editors.Select(editor =>
        editor.Name + "=" + (editor is CheckBox ? ((CheckBox)editor).Checked.ToString() : editor.Text)))));
      // Dequeue throws when the program shows more dialogs than there are answers.
      var answer = myAnswers.Dequeue();
      if (answer == "Cancel")
      {
        ((Button)form.CancelButton).PerformClick();
        return;
      }
      // Splitting at the first '=' only keeps values that contain '=' whole, and empty entries
      // from a trailing ';' are dropped. For example, "ApplicationType=1" selects list index 1.
      foreach (var pair in answer.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(pair => pair.Split(new[] { '=' }, 2)))
      {
        // Find searches all nested controls by Name, and Single throws when none or several match.
        var control = form.Controls.Find(pair[0], true).Single();
        // A check box takes a bool.Parse value and a list box an index; any other control takes
        // the value as text.
        if (control is CheckBox)
          ((CheckBox)control).Checked = bool.Parse(pair[1]);
        else if (control is ListBox)
          ((ListBox)control).SelectedIndex = int.Parse(pair[1]);
        else
          control.Text = pair[1];
      }
      ((Button)form.AcceptButton).PerformClick();
    }

    /// <summary>
    /// Visits controls depth first, each control before its children, so editors come out in layout
    /// order: fields first, then options.
    /// </summary>
    private static IEnumerable<Control> Descendants(Control parent)
    {
      return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(Descendants(control)));
    }
  }
}

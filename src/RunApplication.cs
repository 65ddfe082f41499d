/*
 * Runs the tool's command once the shell constructs this component. The constructor queues one
 * action that reads the command line and then prints usage, checks a configuration file or builds
 * one. The exit code is set to 1 for missing arguments or a failed check and to 0 for a passed
 * check; the build path sets none.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.DotTrace.ConsoleApplication;

namespace JetBrains.dotTrace.Configuration2Xml
{
  [ShellComponent]
  public class RunApplication
  {
    private const string CheckConfig = "CheckConfigOnly";
    private const string UsageString =
@"Usage:
	Configuration2Xml <filename>

If the file exists, it is opened for editing, otherwise it is created for a new configuration.";

    private readonly Lifetime myLifetime;
    private readonly IThreading myThreading;

    public RunApplication(
      [NotNull] Lifetime lifetime,
      [NotNull] IThreading threading,
      [NotNull] ICommandLine commandLine,
      [NotNull] IConsoleApplication consoleApplication,
      [NotNull] Components.LocalLaunchingServices localLaunchingServices)
    {
      // The fields are assigned before the null checks, so a throw leaves them set but unused.
      myLifetime = lifetime;
      myThreading = threading;
      if (lifetime == null)
        throw new ArgumentNullException("lifetime");
      if (threading == null)
        throw new ArgumentNullException("threading");
      if (commandLine == null)
        throw new ArgumentNullException("commandLine");
      if (consoleApplication == null)
        throw new ArgumentNullException("consoleApplication");
      if (localLaunchingServices == null)
        throw new ArgumentNullException("localLaunchingServices");

      // The work is queued rather than run inline, so it runs on the threading queue after
      // construction returns.
      Run(() =>
      {
        // With no file name given, usage is printed and the exit code becomes 1.
        if (commandLine.NonKeyedParameters.Length == 0)
        {
          Console.WriteLine(UsageString);
          consoleApplication.SetExitCode(1);
        }
        else if (commandLine.IsKeyDefined(CheckConfig, false))
        {
          // Only the first non-keyed parameter is checked; true maps to exit code 0 and false to
          // 1.
          consoleApplication.SetExitCode(localLaunchingServices.CheckConfiguration(commandLine.NonKeyedParameters.FirstOrDefault()) ? 0 : 1);
        }
        else
        {
          // The first non-keyed parameter is opened for editing or created; any further ones are
          // ignored.
          localLaunchingServices.BuildConfiguration(commandLine.NonKeyedParameters.FirstOrDefault());
        }
      });
    }

    /// <summary>
    /// Runs the action on the threading queue under the component lifetime; the finally block starts
    /// dispatcher shutdown even when the action throws, so the process can end.
    /// </summary>
    private void Run(Action action)
    {
      myThreading.Queue(myLifetime, "Run Application", () =>
      {
        try
        {
          action();
        }
        finally
        {
          myThreading.Dispatcher.BeginInvokeShutdown();
        }
      });
    }
  }
}

/*
 * Entry point: hands the arguments and a new Configuration2XmlBuilder to the console helper and
 * returns the helper's result as the process exit code.
 */
using System;
using JetBrains.Annotations;
using JetBrains.DotTrace.ConsoleApplication;
using JetBrains.dotTrace.Configuration2Xml.Descriptors;

namespace JetBrains.dotTrace.Configuration2Xml
{
  static class Program
  {
    #region Main entry point
    [STAThread]
    static int Main([NotNull] string[] args)
    {
      return ProgramHelper.RunConsoleApplication(args, new Configuration2XmlBuilder());
    }
    #endregion
  }
}

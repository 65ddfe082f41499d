/*
 * Builds the parts the console helper needs to start the tool: the welcome banner, the component
 * descriptor wrapping the application descriptor, and a process host bound to the
 * Configuration2XmlApplication configuration name.
 */
using System.Reflection;
using JetBrains.Application;
using JetBrains.Application.Env;
using JetBrains.DataFlow;
using JetBrains.DotTrace.ConsoleApplication;

namespace JetBrains.dotTrace.Configuration2Xml.Descriptors
{
  class Configuration2XmlBuilder : IConsoleApplicationBuilder
  {
    private const string WelcomeString = "Configuration2Xml v{0} Copyright (C) 2011 Example Software Ltd.";
    private const string AssemblyConfiguration = "Configuration2XmlApplication";

    #region IConsoleApplicationBuilder members
    public string BuildWelcomeString()
    {
      return string.Format(WelcomeString,
        Assembly.GetEntryAssembly().GetName().Version.ToString(3));
    }

    public IApplicationDescriptor BuildApplicationDescriptor()
    {
      // The plain descriptor is wrapped, so component lookup uses the assembly name lists of the
      // wrapper.
      return new Configuration2XmlComponentApplicationDescriptor(
        new Configuration2XmlApplicationDescriptor());
    }

    public IJetHost BuildApplicationHost(Lifetime lifetime, IApplicationDescriptor applicationDescriptor, ICommandLine commandLine, IConsoleApplication consoleApplication)
    {
      return new ConsoleApplicationProcessHost(lifetime, applicationDescriptor, AssemblyConfiguration, commandLine, consoleApplication);
    }
    #endregion
  }
}

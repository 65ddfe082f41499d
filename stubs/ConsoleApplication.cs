// Stand-in for the profiler's console application library and the platform's threading, which
// can't be had here: the console run, the process host with its small component container, and
// the queue that the host's dispatcher works off.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.DataFlow;
using JetBrains.Profiler.Host;
using JetBrains.Threading;

namespace JetBrains.DotTrace.ConsoleApplication
{
  public interface IConsoleApplicationBuilder
  {
    string BuildWelcomeString();
    IApplicationDescriptor BuildApplicationDescriptor();
    IJetHost BuildApplicationHost(Lifetime lifetime, IApplicationDescriptor applicationDescriptor, ICommandLine commandLine, IConsoleApplication consoleApplication);
  }

  public interface IConsoleApplication
  {
    void SetExitCode(int exitCode);
  }

  public sealed class ConsoleApplication : IConsoleApplication
  {
    public int ExitCode { get; private set; }

    public void SetExitCode(int exitCode)
    {
      ExitCode = exitCode;
    }
  }

  public static class ProgramHelper
  {
    /// <summary>
    /// Prints the welcome line, runs the host that the builder makes, and returns the exit code
    /// that was set (0 when none was).
    /// </summary>
    public static int RunConsoleApplication(string[] args, IConsoleApplicationBuilder builder)
    {
      Console.WriteLine(builder.BuildWelcomeString());
      var commandLine = new CommandLine(args);
      var consoleApplication = new ConsoleApplication();
      var applicationDescriptor = builder.BuildApplicationDescriptor();
      builder.BuildApplicationHost(new Lifetime(), applicationDescriptor, commandLine, consoleApplication).Run();
      return consoleApplication.ExitCode;
    }
  }

  /// <summary>
  /// Runs the VS_ADDIN program configuration: creates every shell component registered for it, from
  /// this assembly and the descriptor's custom assemblies, once each, then runs the dispatcher.
  /// </summary>
  public sealed class ConsoleApplicationProcessHost : IJetHost
  {
    private readonly object[] myGivenComponents;
    private readonly List<Type> myComponentTypes = new List<Type>();
    private readonly Dictionary<Type, object> myComponents = new Dictionary<Type, object>();

    public ConsoleApplicationProcessHost(Lifetime lifetime, IApplicationDescriptor applicationDescriptor, string assemblyConfiguration, ICommandLine commandLine, IConsoleApplication consoleApplication)
    {
      myGivenComponents = new object[] { lifetime, applicationDescriptor, commandLine, consoleApplication };
      var assemblies = new List<Assembly> { typeof(ConsoleApplicationProcessHost).Assembly };
      var componentApplicationDescriptor = applicationDescriptor as ComponentApplicationDescriptor;
      if (componentApplicationDescriptor != null)
        assemblies.AddRange(componentApplicationDescriptor.AllCustomAssemblyNames.Select(Assembly.Load));
      foreach (var type in assemblies.SelectMany(assembly => assembly.GetTypes()))
      {
        var attribute = (ShellComponentAttribute)Attribute.GetCustomAttribute(type, typeof(ShellComponentAttribute));
        if (attribute != null && (attribute.Configurations & ProgramConfigurations.VS_ADDIN) != 0)
          myComponentTypes.Add(type);
      }
    }

    public void Run()
    {
      foreach (var type in myComponentTypes)
        GetComponent(type);
      ((JetDispatcher)Resolve(typeof(JetDispatcher))).Run();
    }

    private object GetComponent(Type type)
    {
      object component;
      if (!myComponents.TryGetValue(type, out component))
      {
        var constructor = type.GetConstructors().Single();
        component = constructor.Invoke(constructor.GetParameters().Select(parameter => Resolve(parameter.ParameterType)).ToArray());
        myComponents.Add(type, component);
      }
      return component;
    }

    /// <summary>
    /// A given component or the component of that type; for IEnumerable&lt;T&gt;, every component of
    /// T, possibly none.
    /// </summary>
    private object Resolve(Type type)
    {
      if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
      {
        var itemType = type.GetGenericArguments()[0];
        var items = myComponentTypes.Where(itemType.IsAssignableFrom).Select(GetComponent).ToArray();
        var array = Array.CreateInstance(itemType, items.Length);
        items.CopyTo(array, 0);
        return array;
      }
      var given = myGivenComponents.FirstOrDefault(type.IsInstanceOfType);
      if (given != null)
        return given;
      var componentType = myComponentTypes.FirstOrDefault(type.IsAssignableFrom);
      if (componentType == null)
        throw new InvalidOperationException("There is no component of type " + type);
      return GetComponent(componentType);
    }
  }
}

namespace JetBrains.Threading
{
  public interface IThreading
  {
    JetDispatcher Dispatcher { get; }
    void Queue(Lifetime lifetime, string name, Action action);
  }

  /// <summary>
  /// Runs queued actions on the calling thread until BeginInvokeShutdown is called or nothing is
  /// left.
  /// </summary>
  [ShellComponent]
  public sealed class JetDispatcher : IThreading
  {
    private readonly Queue<Action> myActions = new Queue<Action>();
    private bool myIsShutdownStarted;

    public JetDispatcher Dispatcher
    {
      get { return this; }
    }

    void IThreading.Queue(Lifetime lifetime, string name, Action action)
    {
      myActions.Enqueue(action);
    }

    public void BeginInvokeShutdown()
    {
      myIsShutdownStarted = true;
    }

    public void Run()
    {
      while (!myIsShutdownStarted && myActions.Count > 0)
        myActions.Dequeue()();
    }
  }
}

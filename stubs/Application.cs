// Stand-in for the platform's shell library, which can't be had here: component registration, the
// application descriptor, the command line, product configurations and the small components that
// the console host hands to the tool's constructors.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using JetBrains.Application.Components;
using JetBrains.Application.Env;
using JetBrains.Application.ExceptionReport;
using JetBrains.Application.License;

namespace JetBrains.Application
{
  /// <summary>
  /// Marks a class that the host creates once, for the given program configurations (all when none
  /// is given).
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class ShellComponentAttribute : Attribute
  {
    public ShellComponentAttribute()
      : this(ProgramConfigurations.ALL)
    {
    }

    public ShellComponentAttribute(ProgramConfigurations configurations)
    {
      Configurations = configurations;
    }

    public ProgramConfigurations Configurations { get; private set; }
  }

  public interface IApplicationDescriptor
  {
    string ProductName { get; }
    Icon ProductIcon { get; }
  }

  public abstract class ApplicationDescriptor : IApplicationDescriptor
  {
    public abstract Assembly AllAssembliesResourceAssembly { get; }
    public abstract string AllAssembliesResourceName { get; }
    public abstract bool DoCheckLicenseReuseOverNetwork { get; }
    public abstract IIssueTracker IssueTracker { get; }
    public abstract ILicenseSupport LicenseSupport { get; }
    public abstract IExceptionReportStrategy DefaultExceptionReportStrategy { get; }
    public abstract Icon ProductIcon { get; }
    public abstract string ProductName { get; }
  }

  public interface IJetHost
  {
    void Run();
  }

  public interface ICommandLine
  {
    string[] NonKeyedParameters { get; }
    bool IsKeyDefined(string key, bool caseSensitive);
  }

  /// <summary>
  /// A key is written -Key, --Key or /Key, optionally followed by =value; every other argument,
  /// such as /tmp/a.xml, is a non-keyed parameter.
  /// </summary>
  public sealed class CommandLine : ICommandLine, IProductCommandLine
  {
    private static readonly Regex KeyPattern = new Regex(@"^(--?|/)(?<key>\w+)(=.*)?$");
    private readonly string[] myKeys;

    public CommandLine(string[] args)
    {
      myKeys = args.Select(arg => KeyPattern.Match(arg)).Where(match => match.Success).Select(match => match.Groups["key"].Value).ToArray();
      NonKeyedParameters = args.Where(arg => !KeyPattern.IsMatch(arg)).ToArray();
    }

    public string[] NonKeyedParameters { get; private set; }

    public bool IsKeyDefined(string key, bool caseSensitive)
    {
      return myKeys.Contains(key, caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
    }
  }

  public interface IShellLocks
  {
  }

  [ShellComponent]
  public sealed class ShellLocks : IShellLocks
  {
  }
}

namespace JetBrains.Application.Components
{
  [Flags]
  public enum ProgramConfigurations
  {
    VS_ADDIN = 1,
    ALL = ~0
  }
}

namespace JetBrains.Application.Env
{
  public interface IProductCommandLine
  {
  }

  public static class ProductConfigurationsEx
  {
    public static bool IsInternalMode(RunsProducts.ProductConfigurations productConfigurations)
    {
      return productConfigurations.CommandLine.IsKeyDefined("Internal", false);
    }
  }
}

namespace JetBrains.Application.Env.RunsProducts
{
  [ShellComponent]
  public sealed class ProductConfigurations
  {
    public ProductConfigurations(ICommandLine commandLine)
    {
      CommandLine = commandLine;
    }

    public ICommandLine CommandLine { get; private set; }
  }
}

namespace JetBrains.Application.Env.Components
{
  [ShellComponent]
  public sealed class ProductSettingsLocation
  {
  }

  public interface IOneTimeInitializationHandler
  {
  }

  public abstract class OneTimeInitializationManager
  {
    protected OneTimeInitializationManager(System.Collections.Generic.IEnumerable<IOneTimeInitializationHandler> handlers, ProductSettingsLocation productSettingsLocation, IApplicationDescriptor product, IProductCommandLine productCommandLine)
    {
    }

    protected abstract bool IsOneTimeInitAllowed { get; }
    protected abstract void OnCheckFailed(Exception ex);
  }
}

namespace JetBrains.Application.ActivityTrackingNew
{
  public interface IActivityTracking
  {
  }

  [ShellComponent]
  public sealed class ActivityTracking : IActivityTracking
  {
  }
}

namespace JetBrains.Application.DataContext
{
  [ShellComponent]
  public sealed class DataContexts
  {
  }
}

namespace JetBrains.Application.Settings
{
  public interface ISettingsStore
  {
  }

  [ShellComponent]
  public sealed class SettingsStore : ISettingsStore
  {
  }
}

namespace JetBrains.Application.Communication
{
  [ShellComponent]
  public sealed class WebProxySettingsReader
  {
  }
}

namespace JetBrains.Application.ExceptionReport
{
  public interface IIssueTracker
  {
  }

  public interface IExceptionReportStrategy
  {
  }
}

namespace JetBrains.Application.License
{
  public interface ILicenseSupport
  {
  }
}

namespace JetBrains.DataFlow
{
  public sealed class Lifetime
  {
  }
}

namespace JetBrains.Util
{
  public static class XmlUtil
  {
    /// <summary>
    /// The first child element of the node with that name, or null.
    /// </summary>
    public static XmlElement SelectSingleElement(XmlNode node, string name)
    {
      return node[name];
    }
  }
}

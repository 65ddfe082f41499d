/*
 * Describes this console tool to the platform: its product name, an icon loaded from an embedded
 * resource and the embedded assembly-list resource. It returns null for issue tracking, license
 * support and exception reporting, and turns the network license-reuse check off.
 */
using System.Drawing;
using System.Reflection;
using JetBrains.Application;
using JetBrains.Application.ExceptionReport;
using JetBrains.Application.License;

namespace JetBrains.dotTrace.Configuration2Xml.Descriptors
{
  public sealed class Configuration2XmlApplicationDescriptor : ApplicationDescriptor
  {
    /// <summary>
    /// The icon is loaded once, in the static initializer, from a manifest resource of the running
    /// assembly.
    /// </summary>
    private static readonly Icon Configuration2XmlIcon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(
      "JetBrains.dotTrace.Configuration2Xml.resources.icons.App.ico"));

    #region IApplicationDescriptor members
    public override Assembly AllAssembliesResourceAssembly
    {
      get
      {
        // The assembly-list resource named by AllAssembliesResourceName is looked up in this same
        // assembly.
        return typeof(Configuration2XmlApplicationDescriptor).Assembly;
      }
    }

    public override string AllAssembliesResourceName
    {
      get
      {
        return "JetBrains.dotTrace.Configuration2Xml.resources.AllAssemblies.xml";
      }
    }

    public override bool DoCheckLicenseReuseOverNetwork
    {
      get
      {
        return false;
      }
    }

    public override IIssueTracker IssueTracker
    {
      get
      {
        return null;
      }
    }

    public override ILicenseSupport LicenseSupport
    {
      get
      {
        return null;
      }
    }

    public override IExceptionReportStrategy DefaultExceptionReportStrategy
    {
      get
      {
        return null;
      }
    }

    public override Icon ProductIcon
    {
      get
      {
        return Configuration2XmlIcon;
      }
    }

    public override string ProductName
    {
      get
      {
        return "Configuration2Xml";
      }
    }
    #endregion
  }
}

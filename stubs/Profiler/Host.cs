// Stand-in for the profiler's host library, which can't be had here: the application types on
// offer, the profile configuration and its XML form, the naming and behavior providers' interfaces
// and the component application descriptor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using JetBrains.Application;
using JetBrains.Util;

namespace JetBrains.Profiler.Host
{
  /// <summary>
  /// An application type: its name and the names of its fields.
  /// </summary>
  public sealed class ProfileGroup
  {
    public ProfileGroup(string name, params string[] fieldNames)
    {
      Name = name;
      FieldNames = fieldNames;
    }

    public string Name { get; private set; }
    public string[] FieldNames { get; private set; }
  }

  public interface IHostManager
  {
    ProfileGroup[] Groups { get; }
  }

  [ShellComponent]
  public sealed class HostManager : IHostManager
  {
    private readonly ProfileGroup[] myGroups =
    {
      new ProfileGroup("StandaloneApplication", "Executable", "Arguments", "WorkingDirectory"),
      new ProfileGroup("Service", "ServiceName")
    };

    public ProfileGroup[] Groups
    {
      get { return myGroups; }
    }
  }

  public interface INamingProvider
  {
    string this[string id] { get; }
  }

  public interface IBehaviorProvider
  {
    object this[string id] { get; }
  }

  /// <summary>
  /// Wraps the product's descriptor and hands the host the names of the custom assemblies to load.
  /// </summary>
  public abstract class ComponentApplicationDescriptor : IApplicationDescriptor
  {
    private readonly IApplicationDescriptor myApplicationDescriptor;

    protected ComponentApplicationDescriptor(IApplicationDescriptor applicationDescriptor)
    {
      myApplicationDescriptor = applicationDescriptor;
    }

    protected abstract IEnumerable<string> PlatformAssemblyNames { get; }
    protected abstract IEnumerable<string> ProfilerAssemblyNames { get; }
    protected abstract IEnumerable<string> CustomAssemblyNames { get; }

    internal IEnumerable<string> AllCustomAssemblyNames
    {
      get { return CustomAssemblyNames; }
    }

    public string ProductName
    {
      get { return myApplicationDescriptor.ProductName; }
    }

    public Icon ProductIcon
    {
      get { return myApplicationDescriptor.ProductIcon; }
    }
  }
}

namespace JetBrains.Profiler.Host.Configuration
{
  /// <summary>
  /// An application type with the values of its fields and options, by name.
  /// </summary>
  public sealed class ProfileConfiguration
  {
    private readonly Dictionary<string, string> myValues = new Dictionary<string, string>();

    public ProfileGroup Group { get; set; }

    public IDictionary<string, string> Values
    {
      get { return myValues; }
    }

    /// <summary>
    /// Appends one configuration element that names the group and holds the values.
    /// </summary>
    public void WriteToXml(XmlNode parent)
    {
      var element = parent.OwnerDocument.CreateElement("configuration");
      element.SetAttribute("group", Group.Name);
      foreach (var pair in myValues)
      {
        var value = parent.OwnerDocument.CreateElement("value");
        value.SetAttribute("name", pair.Key);
        if (pair.Value.Length > 0)
          value.InnerText = pair.Value;
        element.AppendChild(value);
      }
      parent.AppendChild(element);
    }

    /// <summary>
    /// Reads back the element that WriteToXml appends; throws when it is missing or its group is
    /// unknown to the host manager.
    /// </summary>
    public void ReadFromXml(IHostManager hostManager, XmlNode parent)
    {
      var element = XmlUtil.SelectSingleElement(parent, "configuration");
      if (element == null)
        throw new XmlException("There is no configuration element");
      var groupName = element.GetAttribute("group");
      Group = hostManager.Groups.FirstOrDefault(group => group.Name == groupName);
      if (Group == null)
        throw new InvalidOperationException("Unknown application type: " + groupName);
      myValues.Clear();
      foreach (XmlElement value in element.SelectNodes("value"))
        myValues[value.GetAttribute("name")] = value.InnerText;
    }
  }
}

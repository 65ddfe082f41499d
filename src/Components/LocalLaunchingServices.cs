/*
 * Reads a profiling configuration from an XML file, lets the user edit it or create a new one
 * through the configurator, and writes the result back to the same file. It can also just check
 * whether a file holds a readable configuration. BuildConfiguration is the main path: read, then
 * edit or create, then save. The four injected services are kept only so the configurator calls
 * can receive them.
 */
using System;
using System.IO;
using System.Xml;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Profiler.Configurator;
using JetBrains.Profiler.Host;
using JetBrains.Profiler.Host.Configuration;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Components
{
  [ShellComponent]
  public class LocalLaunchingServices
  {
    private readonly IConfigurator myConfigurator;
    private readonly INamingProvider myNamingProvider;
    private readonly IBehaviorProvider myBehaviorProvider;
    private readonly IHostManager myHostManager;

    public LocalLaunchingServices(
      [NotNull] IHostManager hostManager,
      [NotNull] IConfigurator configurator,
      [NotNull] INamingProvider namingProvider,
      [NotNull] IBehaviorProvider behaviorProvider)
    {
      if (hostManager == null)
        throw new ArgumentNullException("hostManager");
      if (configurator == null)
        throw new ArgumentNullException("configurator");
      if (namingProvider == null)
        throw new ArgumentNullException("namingProvider");
      if (behaviorProvider == null)
        throw new ArgumentNullException("behaviorProvider");

      myHostManager = hostManager;
      myConfigurator = configurator;
      myNamingProvider = namingProvider;
      myBehaviorProvider = behaviorProvider;
    }

    #region Private members
    private ProfileConfiguration CreateNewProfile([CanBeNull] ProfileGroup group)
    {
      // A null group means the application type is chosen first; a null answer from that choice
      // ends creation with null.
      if (group == null)
      {
        group = myConfigurator.SelectApplicationType(myNamingProvider);
        if (group == null)
          return null;
      }

      return myConfigurator.NewConfiguration(group, myNamingProvider, myBehaviorProvider);
    }

    [NotNull]
    private ProfileConfiguration EditProfile([NotNull] ProfileConfiguration configuration)
    {
      return myConfigurator.EditConfiguration(configuration, myNamingProvider, myBehaviorProvider);
    }
    #endregion

    public void BuildConfiguration([CanBeNull] string configurationFileName)
    {
      var profile = ReadConfigurationFromXml(configurationFileName, myHostManager);
      // A null read result comes from a missing file, a null name or a document without the root
      // element; any of these starts a new profile instead of an edit.
      profile = profile != null
        ? EditProfile(profile)
        : CreateNewProfile(null);
      // When creation yields null, nothing is saved and any file on disk is left as it was.
      if (profile != null)
        SaveConfiguration2Xml(configurationFileName, profile);
    }

    public bool CheckConfiguration([CanBeNull] string configurationFileName)
    {
      try
      {
        // Every exception from reading, such as malformed XML or a failure in ReadFromXml, lands
        // in the catch block and yields false, just as a missing configuration does.
        if (ReadConfigurationFromXml(configurationFileName, myHostManager) == null)
          throw new ApplicationException("There is no configuration");
        Console.WriteLine("Configuration is valid");
        return true;
      }
      catch
      {
        Console.WriteLine("Configuration is invald");
        return false;
      }
    }

    #region Private members
    private static void SaveConfiguration2Xml([CanBeNull] string configurationFileName, [NotNull] ProfileConfiguration config)
    {
      // The configuration is written under a single "root" element, the element
      // ReadConfigurationFromXml looks for, so saved files can be read back.
      var profDocument = new XmlDocument();
      var root = profDocument.CreateElement("root");
      profDocument.AppendChild(root);
      config.WriteToXml(root);
      profDocument.Save(configurationFileName);
    }

    [CanBeNull]
    private static ProfileConfiguration ReadConfigurationFromXml([CanBeNull] string configurationFileName, [NotNull] IHostManager hostManager)
    {
      ProfileConfiguration config = null;
      // File.Exists returns false for a null or empty path, so such names give a null
      // configuration.
      if (File.Exists(configurationFileName))
      {
        // The whole file is read into memory first, so the file is closed before parsing starts.
        var bytes = File.ReadAllBytes(configurationFileName);
        var profDocument = new XmlDocument();
        // With no resolver, the document does not fetch external DTDs or entities while loading.
        profDocument.XmlResolver = null;
        using (var profMemory = new MemoryStream(bytes))
        {
          profDocument.Load(profMemory);
        }
        var root = XmlUtil.SelectSingleElement(profDocument, "root");
        // With no root element, null is returned rather than an empty configuration.
        if (root == null)
          return null;
        config = new ProfileConfiguration();
        config.ReadFromXml(hostManager, root);
      }
      return config;
    }
    #endregion
  }
}

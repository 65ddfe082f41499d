/*
 * Wraps an application descriptor and gives the base class three groups of assembly names: two
 * platform names, seven profiler host and configurator names, and this tool's own name.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Profiler.Host;

namespace JetBrains.dotTrace.Configuration2Xml.Descriptors
{
  internal sealed class Configuration2XmlComponentApplicationDescriptor : ComponentApplicationDescriptor
  {
    #region C-tor
    public Configuration2XmlComponentApplicationDescriptor([NotNull] IApplicationDescriptor applicationDescriptor)
      : base(applicationDescriptor)
    {
    }
    #endregion

    #region ComponentApplicationDescriptor members
    protected override IEnumerable<string> PlatformAssemblyNames
    {
      get
      {
        // Each get returns a new array, so callers cannot change the list seen by others.
        return new[]
        {
          "Shell",
          "UI"
        };
      }
    }

    protected override IEnumerable<string> ProfilerAssemblyNames
    {
      get
      {
        return new[]
        {
          "Host",
          "Host.Standard",
          "Host.Professional",
          "Host.Socket.Local",
          "Host.Socket.Remote",
          "Host.RemoteToolsFramework",
          "Configurator"
        };
      }
    }

    protected override IEnumerable<string> CustomAssemblyNames
    {
      get
      {
        // The custom group has one entry, the tool's own name.
        return new[]
        {
          "Configuration2Xml"
        };
      }
    }
    #endregion
  }
}

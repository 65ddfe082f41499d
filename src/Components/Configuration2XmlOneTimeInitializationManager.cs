/*
 * Swaps in a one-time initialization manager for the VS_ADDIN program configuration. It passes
 * every dependency unchanged to the base class, turns one-time initialization off and ignores
 * check failures.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.Application.Env;
using JetBrains.Application.Env.Components;
using JetBrains.Application.Env.RunsProducts;

namespace JetBrains.dotTrace.Configuration2Xml.Components
{
  [ShellComponent(ProgramConfigurations.VS_ADDIN)]
  internal sealed class Configuration2XmlOneTimeInitializationManager : OneTimeInitializationManager
  {
    public Configuration2XmlOneTimeInitializationManager(
      IEnumerable<IOneTimeInitializationHandler> handlers, 
      ProductSettingsLocation productSettingsLocation, 
      IApplicationDescriptor product,
      IProductCommandLine productCommandLine)
      : base(handlers, productSettingsLocation, product, productCommandLine)
    {
    }

    /// <summary>
    /// Returning false reports one-time initialization as not allowed in this process.
    /// </summary>
    protected override bool IsOneTimeInitAllowed
    {
      get { return false; }
    }

    /// <summary>
    /// The empty body means an exception handed here is neither rethrown nor written out.
    /// </summary>
    protected override void OnCheckFailed(Exception ex)
    {
    }
  }
}

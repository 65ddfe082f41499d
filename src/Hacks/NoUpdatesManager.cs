/*
 * Replaces the updates manager with a shell component whose Init override has an empty body. The
 * constructor still passes every dependency to the base class unchanged.
 */
using JetBrains.Application;
using JetBrains.Application.Communication;
using JetBrains.Application.Env.Components;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.UI.Updates;

namespace JetBrains.dotTrace.Configuration2Xml.Hacks
{
  [ShellComponent]
  class NoUpdatesManager : UpdatesManager
  {
    public NoUpdatesManager(Lifetime lifetime, IThreading threading, UpdatesLocalInfoManager updatesLocalInfoManager, IApplicationDescriptor applicationDescriptor,
      ProductSettingsLocation productSettingsLocation, ISettingsStore settingsStore, WebProxySettingsReader webProxySettingsReader)
      : base(lifetime, threading, updatesLocalInfoManager, applicationDescriptor, productSettingsLocation, settingsStore, webProxySettingsReader)
    {
    }

    /// <summary>
    /// base.Init is not called, so the lifetime, settings location, settings store and proxy reader
    /// passed here go unused.
    /// </summary>
    protected override void Init(Lifetime lifetime, IApplicationDescriptor applicationDescriptor, ProductSettingsLocation settingsLocation, ISettingsStore settingsStore, WebProxySettingsReader webProxySettingsReader)
    {
    }
  }
}

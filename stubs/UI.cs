// Stand-in for the platform's UI and action libraries, which can't be had here: the base classes
// and interfaces that the tool's console replacements derive from or take.
using JetBrains.Application.ActivityTrackingNew;
using JetBrains.Application.Communication;
using JetBrains.Application.DataContext;
using JetBrains.Application.Env.Components;
using JetBrains.Application.Env.RunsProducts;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.Threading;
using IApplicationDescriptor = JetBrains.Application.IApplicationDescriptor;
using IShellLocks = JetBrains.Application.IShellLocks;
using ShellComponentAttribute = JetBrains.Application.ShellComponentAttribute;

namespace JetBrains.ActionManagement
{
  public interface IActionManager
  {
  }

  public class ActionManager : IActionManager
  {
    public ActionManager(Lifetime lifetime, ProductConfigurations productConfigurations, DataContexts dataContexts, IShellLocks shellLocks, IActivityTracking activityTracking)
    {
    }
  }
}

namespace JetBrains.UI.ActionSystem.ShortcutManager
{
  public class ShortcutScheme
  {
  }

  public class SchemeEntry
  {
    public SchemeEntry(ShortcutScheme scheme)
    {
    }
  }

  public abstract class ShortcutManagerBase<TSchemeEntry>
  {
    protected ShortcutManagerBase(Lifetime lifetime, ActionManagement.IActionManager actionManager)
    {
    }

    protected abstract TSchemeEntry CreateSchemeEntry(ShortcutScheme scheme);
  }
}

namespace JetBrains.UI.Application
{
  public interface IMainWindow
  {
  }
}

namespace JetBrains.UI.ToolWindowManagement
{
  public class ToolWindowDescriptor
  {
  }

  public abstract class TopLevelToolWindowFrameBase
  {
  }

  public abstract class TopLevelToolWindowFrameFactory
  {
    protected TopLevelToolWindowFrameFactory(Lifetime lifetime)
    {
    }

    public abstract TopLevelToolWindowFrameBase CreateTopLevelFrame(Lifetime lifetime, ToolWindowDescriptor toolWindowDescriptor);
    public abstract bool IsFrameRequired(ToolWindowDescriptor toolWindowDescriptor);
  }
}

namespace JetBrains.UI.Updates
{
  [ShellComponent]
  public sealed class UpdatesLocalInfoManager
  {
  }

  public class UpdatesManager
  {
    /// <summary>
    /// Calls the virtual Init, so a derived class decides what initialization runs.
    /// </summary>
    public UpdatesManager(Lifetime lifetime, IThreading threading, UpdatesLocalInfoManager updatesLocalInfoManager, IApplicationDescriptor applicationDescriptor,
      ProductSettingsLocation productSettingsLocation, ISettingsStore settingsStore, WebProxySettingsReader webProxySettingsReader)
    {
      Init(lifetime, applicationDescriptor, productSettingsLocation, settingsStore, webProxySettingsReader);
    }

    protected virtual void Init(Lifetime lifetime, IApplicationDescriptor applicationDescriptor, ProductSettingsLocation settingsLocation, ISettingsStore settingsStore, WebProxySettingsReader webProxySettingsReader)
    {
    }
  }
}

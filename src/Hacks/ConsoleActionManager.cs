/*
 * Registers an ActionManager subclass as a shell component for the VS_ADDIN configuration. The
 * constructor forwards lifetime, product configurations, data contexts, locks and activity
 * tracking to the base unchanged and adds no behavior of its own.
 */
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.ActivityTrackingNew;
using JetBrains.Application.Components;
using JetBrains.Application.DataContext;
using JetBrains.Application.Env.RunsProducts;
using JetBrains.DataFlow;

namespace JetBrains.dotTrace.Configuration2Xml.Hacks
{
  [ShellComponent(ProgramConfigurations.VS_ADDIN)]
  public class ConsoleActionManager : ActionManager
  {
    public ConsoleActionManager([NotNull] Lifetime lifetime, [NotNull] ProductConfigurations productConfigurations, [NotNull] DataContexts dataContexts, IShellLocks shellLocks, IActivityTracking activityTracking)
      : base(lifetime, productConfigurations, dataContexts, shellLocks, activityTracking)
    {
    }
  }
}

/*
 * Registers a shortcut manager for VS_ADDIN. It forwards lifetime and action manager to its base
 * and builds each scheme entry as a plain SchemeEntry over the given scheme.
 */
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.DataFlow;
using JetBrains.UI.ActionSystem.ShortcutManager;

namespace JetBrains.dotTrace.Configuration2Xml.Hacks
{
  [ShellComponent(ProgramConfigurations.VS_ADDIN)]
  public class ConsoleShortcutManager : ShortcutManagerBase<SchemeEntry>
  {
    public ConsoleShortcutManager(Lifetime lifetime, IActionManager actionManager)
      : base(lifetime, actionManager)
    {
    }

    protected override SchemeEntry CreateSchemeEntry(ShortcutScheme scheme)
    {
      return new SchemeEntry(scheme);
    }
  }
}

/*
 * Provides a main-window component for VS_ADDIN whose window handle is IntPtr.Zero, so callers
 * asking for an owner window get no real window.
 */
using System;
using System.Windows.Forms;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.UI.Application;

namespace JetBrains.dotTrace.Configuration2Xml.Hacks
{
  [ShellComponent(ProgramConfigurations.VS_ADDIN)]
  public class ConsoleMainWindow : IMainWindow, IWin32Window
  {
    #region Implementation of IWin32Window
    public IntPtr Handle
    {
      get { return IntPtr.Zero; }
    }
    #endregion
  }
}

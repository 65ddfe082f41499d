/*
 * A tool-window frame factory for VS_ADDIN that reports no frame as required for any descriptor
 * and throws NotSupportedException if asked to create one.
 */
using System;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.DataFlow;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.dotTrace.Configuration2Xml.Hacks
{
  [ShellComponent(ProgramConfigurations.VS_ADDIN)]
  public class ConsoleTopLevelToolWindowFrameFactory : TopLevelToolWindowFrameFactory
  {
    public ConsoleTopLevelToolWindowFrameFactory(Lifetime lifetime)
      : base(lifetime)
    {
    }

    #region TopLevelToolWindowFrameFactory members
    public override TopLevelToolWindowFrameBase CreateTopLevelFrame(Lifetime lifetime, ToolWindowDescriptor toolWindowDescriptor)
    {
      // Any request to create a frame fails here.
      throw new NotSupportedException();
    }

    public override bool IsFrameRequired(ToolWindowDescriptor toolWindowDescriptor)
    {
      return false;
    }
    #endregion
  }
}

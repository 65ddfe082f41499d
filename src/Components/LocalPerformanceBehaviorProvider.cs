/*
 * Answers configurator behavior queries by string id. The accept button text is "Save", three
 * display options follow internal mode, and any other id gets null.
 */
using System;
using JetBrains.Application;
using JetBrains.Application.Env;
using JetBrains.Application.Env.RunsProducts;
using JetBrains.Profiler.Host;

namespace JetBrains.dotTrace.Configuration2Xml.Components
{
  [ShellComponent]
  public sealed class LocalPerformanceBehaviorProvider : IBehaviorProvider
  {
    public LocalPerformanceBehaviorProvider(ProductConfigurations productConfigurations)
    {
      // Internal mode is read once here, so all later queries see the same value.
      myIsInternalMode = ProductConfigurationsEx.IsInternalMode(productConfigurations);
    }

    #region IBehaviorProvider members
    public object this[string id]
    {
      get
      {
        // A null id throws ArgumentOutOfRangeException, not ArgumentNullException.
        if (id == null)
          throw new ArgumentOutOfRangeException("id");
        switch (id)
        {
          case "Configuration.AcceptButtonText":
            return "Save";
          case "Configuration.ShowCoverageInfo":
          case "Configuration.ShowMemoryInfo":
          case "Filters.ShowExcludeAttributes":
            return myIsInternalMode;
          default:
            return null;
        }
      }
    }
    #endregion

    private readonly bool myIsInternalMode;
  }
}

/*
 * Supplies configurator display names by id. Every non-null id maps to null, and a null id throws
 * ArgumentNullException.
 */
using System;
using JetBrains.Application;
using JetBrains.Application.Env;
using JetBrains.Profiler.Host;

namespace JetBrains.dotTrace.Configuration2Xml.Components
{
  [ShellComponent]
  public sealed class LocalPerformanceNamingProvider : INamingProvider
  {
    #region INamingProvider members
    public string this[string id]
    {
      get
      {
        if (id == null)
          throw new ArgumentNullException("id");
        // The switch has only a default branch.
        switch (id)
        {
          default:
            return null;
        }
      }
    }
    #endregion
  }
}

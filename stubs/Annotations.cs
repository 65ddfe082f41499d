// Stand-in for the platform's code annotation attributes, which can't be had here: they mark
// parameters and results and do nothing at run time.
using System;

namespace JetBrains.Annotations
{
  [AttributeUsage(AttributeTargets.All)]
  public sealed class NotNullAttribute : Attribute
  {
  }

  [AttributeUsage(AttributeTargets.All)]
  public sealed class CanBeNullAttribute : Attribute
  {
  }
}

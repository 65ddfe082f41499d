using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[assembly: AssemblyTitle("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: Guid("DF0B6655-DE6A-4a4d-9144-85EB4AF0FB05")]
[assembly: NeutralResourcesLanguageAttribute("")]

#region Signing parameters

internal class AssemblyInfo
{
  public const string PublicKey =
    "002400000480000094000000060200000024000052534131000400000100010087f63ba6" +
    "a789c30e210e7ec987234ad9fe33baf7367993bab1b312d6f72ca296b91ed5c658964ffb" +
    "9e7570eb184a527c68c6bdba41cfe67d8cfd3f888234206bf39205a3652d3af3445bb6f7" +
    "15fdac532e289fea41229bac37762b67eb16f58fee717d2465fca9ee17f08ed16772a1fc" +
    "52c1c17022e1f0d9bdd004524a663aca";
}

#endregion

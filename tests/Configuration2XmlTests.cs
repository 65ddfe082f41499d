/*
 * Runs the Configuration2Xml program end to end through ProgramRunner, with scripted dialog
 * answers and a temporary configuration file, and checks the exit code, the printed output, the
 * dialogs shown and the XML that was saved. The last test instead builds the naming and behavior
 * providers directly and queries them. Tests run one after another.
 */
using System;
using System.IO;
using System.Xml;
using JetBrains.Application;
using JetBrains.Application.Env.RunsProducts;
using JetBrains.dotTrace.Configuration2Xml.Components;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JetBrains.dotTrace.Configuration2Xml.Tests
{
  public sealed class Configuration2XmlTests : IDisposable
  {
    /// <summary>
    /// Each test gets a new instance and so a fresh GUID-named file in the temp folder. Dispose
    /// deletes it after the test, and File.Delete does not throw when a test never created the
    /// file.
    /// </summary>
    private readonly string myFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

    public void Dispose()
    {
      File.Delete(myFileName);
    }

    [Fact]
    public void NoFileNamePrintsUsage()
    {
      // With no arguments there is no file name, so the program prints its welcome line and usage
      // and returns 1.
      var run = ProgramRunner.Start(new string[0]);

      Assert.Equal(1, run.ExitCode);
      Assert.StartsWith("Configuration2Xml v", run.Output);
      Assert.Contains("Usage:", run.Output);
    }

    /// <summary>
    /// A null content leaves the file missing. The failing cases are: no file, a root other than
    /// root with no configuration child, malformed XML, a root without a configuration element, and
    /// an unknown group name.
    /// </summary>
    [Theory]
    [InlineData("<root><configuration group=\"Service\"><value name=\"ServiceName\">s</value></configuration></root>", 0, "Configuration is valid")]
    [InlineData(null, 1, "Configuration is invald")]
    [InlineData("<other />", 1, "Configuration is invald")]
    [InlineData("<root>", 1, "Configuration is invald")]
    [InlineData("<root />", 1, "Configuration is invald")]
    [InlineData("<root><configuration group=\"Unknown\" /></root>", 1, "Configuration is invald")]
    public void CheckConfigOnlyTellsWhetherTheFileHoldsAConfiguration(string content, int exitCode, string verdict)
    {
      if (content != null)
        File.WriteAllText(myFileName, content);

      // No answers are queued because a check-only run is expected to show no dialog.
      var run = ProgramRunner.Start(new string[0], "/checkconfigonly", myFileName);

      Assert.Equal(exitCode, run.ExitCode);
      Assert.Contains(verdict, run.Output);
    }

    [Fact]
    public void NewConfigurationIsSaved()
    {
      // Index 1 of the type list is Service. Each dialog is recorded before the answers are
      // applied, so the list dialog shows only its accept text "OK" and the field appears empty as
      // "ServiceName=".
      var run = ProgramRunner.Start(new[] { "ApplicationType=1", "ServiceName=svc" }, myFileName);

      Assert.Equal(0, run.ExitCode);
      Assert.Equal(new[] { "OK", "Save|ServiceName=" }, run.Dialogs);
      var configuration = Load().SelectSingleNode("/root/configuration[@group='Service']");
      Assert.Equal("svc", configuration.SelectSingleNode("value[@name='ServiceName']").InnerText);
    }

    [Fact]
    public void CancelInEitherDialogWritesNothing()
    {
      // Cancelling the type dialog ends the run after one dialog. Choosing type 0 and then
      // cancelling the configuration dialog ends it after two. Neither case creates the file.
      Assert.Single(ProgramRunner.Start(new[] { "Cancel" }, myFileName).Dialogs);
      Assert.Equal(2, ProgramRunner.Start(new[] { "ApplicationType=0", "Cancel" }, myFileName).Dialogs.Length);
      Assert.False(File.Exists(myFileName));
    }

    [Fact]
    public void ExistingConfigurationIsEdited()
    {
      // When the file already holds a configuration, no type dialog is shown; the edit dialog
      // opens with Executable prefilled and the other fields empty.
      File.WriteAllText(myFileName, "<root><configuration group=\"StandaloneApplication\"><value name=\"Executable\">a.exe</value></configuration></root>");

      var run = ProgramRunner.Start(new[] { "Arguments=-v" }, myFileName);

      Assert.Equal(new[] { "Save|Executable=a.exe|Arguments=|WorkingDirectory=" }, run.Dialogs);
      var configuration = Load().SelectSingleNode("/root/configuration[@group='StandaloneApplication']");
      Assert.Equal("a.exe", configuration.SelectSingleNode("value[@name='Executable']").InnerText);
      Assert.Equal("-v", configuration.SelectSingleNode("value[@name='Arguments']").InnerText);
      // The dash form of the key is accepted here, just as the slash form is in the check-only
      // theory.
      Assert.Equal(0, ProgramRunner.Start(new string[0], "-CheckConfigOnly", myFileName).ExitCode);
    }

    [Fact]
    public void InternalModeOffersTheOptionsAndSavesTheirStates()
    {
      // The -Internal key makes the three options appear. The snapshot shows them all unchecked,
      // and after saving, the one set to True reads "True" while the others read "False".
      var run = ProgramRunner.Start(new[] { "ApplicationType=1", "Configuration.ShowMemoryInfo=True" }, "-Internal", myFileName);

      Assert.Equal("Save|ServiceName=|Configuration.ShowCoverageInfo=False|Configuration.ShowMemoryInfo=False|Filters.ShowExcludeAttributes=False", run.Dialogs[1]);
      var configuration = Load().SelectSingleNode("/root/configuration");
      Assert.Equal("True", configuration.SelectSingleNode("value[@name='Configuration.ShowMemoryInfo']").InnerText);
      Assert.Equal("False", configuration.SelectSingleNode("value[@name='Filters.ShowExcludeAttributes']").InnerText);
    }

    [Fact]
    public void ProvidersAnswerKnownIdsOnly()
    {
      // A ProductConfigurations around a CommandLine with or without -Internal is all the behavior
      // provider needs here.
      var internalBehavior = new LocalPerformanceBehaviorProvider(new ProductConfigurations(new CommandLine(new[] { "-Internal" })));
      var behavior = new LocalPerformanceBehaviorProvider(new ProductConfigurations(new CommandLine(new string[0])));
      var naming = new LocalPerformanceNamingProvider();

      Assert.Equal("Save", behavior["Configuration.AcceptButtonText"]);
      Assert.Equal(true, internalBehavior["Filters.ShowExcludeAttributes"]);
      Assert.Equal(false, behavior["Filters.ShowExcludeAttributes"]);
      Assert.Null(behavior["Unknown"]);
      Assert.Throws<ArgumentOutOfRangeException>(() => behavior[null]);
      // The naming provider returns null for Executable, so the dialog falls back to the field's
      // own name as its label.
      Assert.Null(naming["Executable"]);
      Assert.Throws<ArgumentNullException>(() => naming[null]);
    }

    private XmlDocument Load()
    {
      var document = new XmlDocument();
      document.Load(myFileName);
      return document;
    }
  }
}

// Stand-in for the profiler's configurator library, which can't be had here: modal Windows Forms
// dialogs that pick an application type and fill in a profile configuration.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Application;
using JetBrains.Profiler.Host;
using JetBrains.Profiler.Host.Configuration;
using JetBrains.UI.Application;

namespace JetBrains.Profiler.Configurator
{
  public interface IConfigurator
  {
    ProfileGroup SelectApplicationType(INamingProvider namingProvider);
    ProfileConfiguration NewConfiguration(ProfileGroup group, INamingProvider namingProvider, IBehaviorProvider behaviorProvider);
    ProfileConfiguration EditConfiguration(ProfileConfiguration configuration, INamingProvider namingProvider, IBehaviorProvider behaviorProvider);
  }

  /// <summary>
  /// Dialogs owned by the main window, titled with the product name and showing its icon. Labels
  /// come from the naming provider, else from the field's own name or the option's id; the
  /// options offered and the accept button's text come from the behavior provider.
  /// </summary>
  [ShellComponent]
  public sealed class Configurator : IConfigurator
  {
    private static readonly string[] OptionIds =
    {
      "Configuration.ShowCoverageInfo",
      "Configuration.ShowMemoryInfo",
      "Filters.ShowExcludeAttributes"
    };

    private readonly IHostManager myHostManager;
    private readonly IMainWindow myMainWindow;
    private readonly IApplicationDescriptor myApplicationDescriptor;

    public Configurator(IHostManager hostManager, IMainWindow mainWindow, IApplicationDescriptor applicationDescriptor)
    {
      myHostManager = hostManager;
      myMainWindow = mainWindow;
      myApplicationDescriptor = applicationDescriptor;
    }

    /// <summary>
    /// OK gives the chosen group, Cancel null.
    /// </summary>
    public ProfileGroup SelectApplicationType(INamingProvider namingProvider)
    {
      var list = new ListBox { Name = "ApplicationType", Width = 300 };
      list.Items.AddRange(myHostManager.Groups.Select(group => (object)(namingProvider[group.Name] ?? group.Name)).ToArray());
      list.SelectedIndex = 0;
      return ShowDialog("OK", list) ? myHostManager.Groups[list.SelectedIndex] : null;
    }

    /// <summary>
    /// Accept gives the filled configuration, Cancel null.
    /// </summary>
    public ProfileConfiguration NewConfiguration(ProfileGroup group, INamingProvider namingProvider, IBehaviorProvider behaviorProvider)
    {
      return ShowConfigurationDialog(new ProfileConfiguration { Group = group }, namingProvider, behaviorProvider);
    }

    /// <summary>
    /// Always gives the configuration back: edited on accept, as it was on Cancel.
    /// </summary>
    public ProfileConfiguration EditConfiguration(ProfileConfiguration configuration, INamingProvider namingProvider, IBehaviorProvider behaviorProvider)
    {
      return ShowConfigurationDialog(configuration, namingProvider, behaviorProvider) ?? configuration;
    }

    #region Private members
    /// <summary>
    /// A text box for each field and a check box for each option offered; on accept their values
    /// go into the configuration, which is returned; on Cancel it stays as it was and null is
    /// returned.
    /// </summary>
    private ProfileConfiguration ShowConfigurationDialog(ProfileConfiguration configuration, INamingProvider namingProvider, IBehaviorProvider behaviorProvider)
    {
      var editors = new List<Control>();
      var controls = new List<Control>();
      string value;
      foreach (var field in configuration.Group.FieldNames)
      {
        controls.Add(new Label { Text = namingProvider[field] ?? field, AutoSize = true });
        editors.Add(new TextBox { Name = field, Text = configuration.Values.TryGetValue(field, out value) ? value : "", Width = 300 });
        controls.Add(editors.Last());
      }
      foreach (var id in OptionIds.Where(id => Equals(behaviorProvider[id], true)))
      {
        editors.Add(new CheckBox { Name = id, Text = namingProvider[id] ?? id, Checked = configuration.Values.TryGetValue(id, out value) && bool.Parse(value), AutoSize = true });
        controls.Add(editors.Last());
      }
      if (!ShowDialog(behaviorProvider["Configuration.AcceptButtonText"] as string ?? "OK", controls.ToArray()))
        return null;
      foreach (var editor in editors)
        configuration.Values[editor.Name] = editor is CheckBox ? ((CheckBox)editor).Checked.ToString() : editor.Text;
      return configuration;
    }

    /// <summary>
    /// Shows the controls above an accept and a Cancel button; true when the dialog is accepted.
    /// </summary>
    private bool ShowDialog(string acceptButtonText, params Control[] controls)
    {
      var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
      panel.Controls.AddRange(controls);
      var acceptButton = new Button { Name = "Accept", Text = acceptButtonText, DialogResult = DialogResult.OK };
      var cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
      panel.Controls.Add(acceptButton);
      panel.Controls.Add(cancelButton);
      using (var form = new Form())
      {
        form.Text = myApplicationDescriptor.ProductName;
        form.Icon = myApplicationDescriptor.ProductIcon;
        form.AutoSize = true;
        form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        form.StartPosition = FormStartPosition.CenterScreen;
        form.AcceptButton = acceptButton;
        form.CancelButton = cancelButton;
        form.Controls.Add(panel);
        return form.ShowDialog(myMainWindow as IWin32Window) == DialogResult.OK;
      }
    }
    #endregion
  }
}

/*
 * A settings pane that edits the revert-to-read-role timeout in a time span editor and writes it
 * back to the LantariaAccessRightsSettings singleton.
 */
using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

public partial class AccessRightsSettingsPane : SettingsItemPaneBase
{
	#region Constructor

	public AccessRightsSettingsPane()
	{
		InitializeComponent();
	}

	#endregion

	#region Properties

	[Browsable( false )]
	public override Guid Id
	{
		get => new Guid( "B697344F-0ACB-4316-A6CD-8D26D9181DC8" );
	}

	#endregion

	#region SettingsItemPaneBase Implementation

	public override void LoadInitialValue()
	{
		m_timeEditControl.Value = LantariaAccessRightsSettings.Instance.RevertToReadRoleTimeOut;
	}

	public override void ProcessChanges()
	{
		// Order matters here: the value is stored first, then saved, then applied, so both the
		// saved and the applied settings include the edit.
		LantariaAccessRightsSettings.Instance.RevertToReadRoleTimeOut = m_timeEditControl.Value;
		LantariaAccessRightsSettings.Instance.Save();
		LantariaAccessRightsSettings.Instance.ApplySettings();
	}

	public override bool CheckChanges()
	{
		// Validity comes from the editor, whose range the designer sets to one hour through 24
		// days.
		return m_timeEditControl.IsValidValue;
	}

	public override void CancelOption()
	{
		LoadInitialValue();
	}

	#endregion
}

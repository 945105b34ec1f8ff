using System;
using System.ComponentModel;
using System.Drawing;

using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using Nevron.UI.WinForm.Controls;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;
/// <summary>
/// Class defines the pane used to configure a speed extraction.
/// </summary>
/// <seealso cref="ParameterBasePane"/>
[ToolboxItem(false)]
public partial class SpeedExtractionPane : ParameterBasePane
{
	#region constants
	private const int DEFAULT_MIN_WIDTH = 804;
	#endregion

	#region Construction and Destruction
	/// <summary>
	/// Initializes a new instance of the <see cref="SpeedExtractionPane"/> class.
	/// </summary>
	public SpeedExtractionPane()
	{
		// Set before InitializeComponent because the designer assigns MinimumSize, whose setter
		// overwrites MinWidth with that width.
		MinWidth = DEFAULT_MIN_WIDTH;
		InitializeComponent();
	}
	#endregion

	#region Override

	public override void ApplyAccessRights()
	{
		base.ApplyAccessRights();
		m_variableSetup.ApplyAccessRights();
	}

	/// <summary>
	/// Gets or sets the minimum size of the control.
	/// </summary>
	/// <value>The size in pixels of a rectangular region that defines the maximum size of the
	/// control. The default value is System.Drawing.Size.Empty, which indicates the maximum
	/// size is not defined.</value>
	public override Size MinimumSize
	{
		// The height follows the bottom edge of the variables setup, so the pane never shrinks
		// below it; before that control exists the height is 0.
		get { return new Size(MinWidth, m_variableSetup != null ? m_variableSetup.Top + m_variableSetup.Size.Height : 0); }
		set
		{
			base.MinimumSize = value;
			// Only the width is remembered; a height given here is not returned by the getter.
			MinWidth = value.Width;
		}
	}

	/// <summary>
	/// Gets or sets the minimum width of the control
	/// </summary>
	/// <value>The integer value that defines the minimum width of the control</value>
	/// <remarks>Used for the sizing of the device parameter dialog</remarks>
	public int MinWidth
	{
		get;
		set;
	}
	#endregion

	#region Bindings
	/// <inheritdoc />
	protected override void BindParameters()
	{
		base.BindParameters();

		// Get XMC speed extraction.
		var speedExtraction = GetObject<XmcSpeedExtraction>();

		// Link extraction object
		m_variableSetup.ExtractionProcessing = speedExtraction;
	}

	/// <inheritdoc />
	protected override void UnbindParameters()
	{
		base.UnbindParameters();
		// Cleared so the variables setup no longer holds the extraction once the pane is unbound.
		m_variableSetup.ExtractionProcessing = null;
	}

	/// <inheritdoc />
	protected override void RegisterControls()
	{
		// Object type to be used.
		Type objectType = typeof(XmcSpeedExtraction);

		ControlsManager.RegisterControl(m_txtName, nameof(XmcSpeedExtraction.Name), objectType, BindingType.ReadWrite, new[] { LantariaRole.Installer });
		// The enabled state may also be changed by administrators, whereas the name is limited to
		// engineers.
		ControlsManager.RegisterControl(m_edbState, nameof(XmcSpeedExtraction.IsDisabled), objectType, BindingType.ReadWrite, new[] { LantariaRole.Installer, LantariaRole.Admin });

		// Register control of the variables' setup
		m_variableSetup.RegisterControls(ControlsManager);
	}
	#endregion

	#region Override
	/// <summary>
	/// Releases the unmanaged resources used by the <see cref="SpeedExtractionPane"/> and optionally
	/// releases the managed resources.
	/// </summary>
	/// <param name="disposing">
	/// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
	/// </param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();

		base.Dispose(disposing);
	}
	#endregion
}

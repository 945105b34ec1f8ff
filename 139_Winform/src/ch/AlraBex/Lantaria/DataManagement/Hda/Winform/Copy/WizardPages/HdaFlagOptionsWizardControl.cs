/*
 * Wizard page for editing the flagging options of a copy job's destination through a
 * DataFlaggingControl bound to those options. On activation it loads the control from the job's
 * read configuration with change notifications off, then validates. On deactivation it writes the
 * control's values back to the model. Each property change from the control re-runs validation to
 * enable or disable Next.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Copy.WizardPages
{
	public class HdaFlagOptionsWizardControl : WizardContentPaneBase
	{
		private readonly CopyDataManagementJobOptions m_dataCopyOptions;
		private IContainer components;
		private DataFlaggingControl m_hdaFlagOptionsControl;

		public HdaFlagOptionsWizardControl(CopyDataManagementJobOptions dataCopyOptions)
			: base(
				Properties.Resource.FlagOutput_ShortDescription,
				Properties.Resource.FlagOutput_LongDescription)
		{
			if (dataCopyOptions == null)
			{
				// Checked before InitializeComponent so a null options object fails before any
				// control is built.
				throw new ArgumentNullException("dataCopyOptions");
			}

			InitializeComponent();

			m_dataCopyOptions = dataCopyOptions;

			// The control edits this options object directly; OnDeactivated writes the control's
			// values into it.
			m_hdaFlagOptionsControl.DataFlaggingOptions = dataCopyOptions.DestinationOptions.FlaggingOptions;
			m_hdaFlagOptionsControl.PropertyChanged += OnHdaFlagOptionsControlPropertyChanged;
		}

		public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
		{
			base.OnActivatedChanged(e);

			// Turned off while the control is filled so the filling does not fire change handling.
			// The finally block turns it back on even if filling throws.
			DisableControlChangeNotification();
			try
			{
				m_hdaFlagOptionsControl.SetRootNode(m_dataCopyOptions.ReadConfiguration);
				m_hdaFlagOptionsControl.PopulateUserControlFromModel();
			}
			finally
			{
				EnableControlChangeNotification();
			}

			// Validated after loading so Next reflects the loaded values.
			AllowNext = OnValidated();
		}

		public override void OnDeactivated(WizardUserControlChangingEventArgs e)
		{
			base.OnDeactivated(e);

			// Copies the edited values into the model when the user leaves the page.
			m_hdaFlagOptionsControl.PopulateModelFromUserControl();
		}

		public override bool OnValidated()
		{
			// Removes errors from the previous run before validating again.
			ClearErrors();

			// The control is only validated when the base validation passes.
			return base.OnValidated() && m_hdaFlagOptionsControl.OnValidated();
		}

		private void OnHdaFlagOptionsControlPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			AllowNext = OnValidated();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			m_hdaFlagOptionsControl = new DataFlaggingControl();
			SuspendLayout();
			// 
			// m_hdaFlagOptionsControl
			// 
			m_hdaFlagOptionsControl.Dock = DockStyle.Fill;
			m_hdaFlagOptionsControl.Location = new System.Drawing.Point(0, 0);
			m_hdaFlagOptionsControl.Name = "m_hdaFlagOptionsControl";
			m_hdaFlagOptionsControl.Size = new System.Drawing.Size(150, 150);
			m_hdaFlagOptionsControl.TabIndex = 0;
			// 
			// HdaFlagOptionsWizardControl
			// 
			Controls.Add(m_hdaFlagOptionsControl);
			Name = "HdaFlagOptionsWizardControl";
			ResumeLayout(false);
		}
	}
}

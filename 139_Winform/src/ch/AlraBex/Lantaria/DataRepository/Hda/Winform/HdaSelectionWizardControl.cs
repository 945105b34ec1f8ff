using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataRepository.Winform;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.DataRepository.Hda.Winform
{
	public class HdaSelectionWizardControl : WizardContentPaneBase
	{
		private IContainer components;

		private DataRepositorySelectionControl m_hdaSelectionControl;

		public event EventHandler SelectionChanged;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<HdaDataRepositoryIdentifier> SelectedIdentifiers
		{
			get
			{
				if (m_hdaSelectionControl.SelectedDataRepositoryIdentifiers == null)
				{
					return new HdaDataRepositoryIdentifier[0];
				}
				return m_hdaSelectionControl.SelectedDataRepositoryIdentifiers.OfType<HdaDataRepositoryIdentifier>();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<IDataRepositoryIdentifier> UsedIdentifiers { get; set; }

		[Obsolete("Designer only", true)]
		public HdaSelectionWizardControl()
		{
		}

		public HdaSelectionWizardControl(string shortDescription, bool? multiselect = null)
		{
			InitializeComponent();
			ShortDescriptionText = shortDescription;
			if (multiselect.HasValue)
			{
				m_hdaSelectionControl.Multiselect = multiselect.Value;
			}
			m_hdaSelectionControl.GroupByDataSourceName = true;
			m_hdaSelectionControl.CreateDataRepositoryIdentifierFunc = (dataSource, fileName) => new HdaDataRepositoryIdentifier(fileName);
			m_hdaSelectionControl.SelectionChanged += OnHdaSelectionControlSelectionChanged;
			m_hdaSelectionControl.GridViewRowDoubleClick += OnHdaSelectionControlSelectionConfirmed;
		}

		public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
		{
			base.OnActivatedChanged(e);
			m_hdaSelectionControl.UsedIdentifiers = UsedIdentifiers;
			m_hdaSelectionControl.DataRepositoryIdentifiers = HdaHelper.GetDataRepositoryIdentifiers();
			UpdateControlState(this);
		}

		public override bool OnValidated()
		{
			return base.OnValidated() && m_hdaSelectionControl.OnValidated();
		}

		public override void OnDeactivated(WizardUserControlChangingEventArgs e)
		{
			base.OnDeactivated(e);
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		public override void OnWizardFinished(WizardUserControlChangingEventArgs e)
		{
			base.OnWizardFinished(e);
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void UpdateControlState(object sender)
		{
			AllowNext = OnValidated();
		}

		private void OnHdaSelectionControlSelectionChanged(object sender, EventArgs e)
		{
			UpdateControlState(sender);
		}

		private void OnHdaSelectionControlSelectionConfirmed(object sender, EventArgs e)
		{
			if (Dialog.NextButton.Visible)
			{
				Dialog.NextButton.PerformClick();
			}
			else if (Dialog.FinishButton.Visible)
			{
				Dialog.FinishButton.PerformClick();
			}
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
			m_hdaSelectionControl = new DataRepositorySelectionControl();
			SuspendLayout();
			m_hdaSelectionControl.Dock = DockStyle.Fill;
			m_hdaSelectionControl.GroupByDataSourceName = false;
			m_hdaSelectionControl.Multiselect = true;
			m_hdaSelectionControl.Name = "m_hdaSelectionControl";
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(m_hdaSelectionControl);
			DescriptionText = "";
			LongDescriptionText = "";
			Name = "HdaSelectionWizardControl";
			ResumeLayout(false);
		}
	}
}

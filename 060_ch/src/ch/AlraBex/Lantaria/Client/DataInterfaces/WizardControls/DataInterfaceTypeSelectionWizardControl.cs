/*
 * Wizard page that shows one button per factory. Clicking a button records that factory as
 * SelectedFactory, reports the change to the owner's callback and advances the dialog. Next and
 * Finish are disabled, so a button click is the only way forward. Every deactivation is also
 * forwarded to the callback, which GuiDataInterfaceCreatorWizard uses to rebuild the pages that
 * follow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Controls.SimpleButtonExtension;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.WizardControls
{
    internal class DataInterfaceTypeSelectionWizardControl : WizardUserControl
    {
        public delegate void OnWizardControlChanging(WizardDialog sender, WizardUserControlChangingEventArgs args);

        private readonly OnWizardControlChanging m_onWizardControlChanging;
        public IGuiDataInterfaceFactory SelectedFactory { get; private set; }

        /// <summary>
        /// Chains the private constructor first, so the flow panel exists before the buttons are
        /// added.
        /// </summary>
        public DataInterfaceTypeSelectionWizardControl(IEnumerable<IGuiDataInterfaceFactory> factories, OnWizardControlChanging onWizardControlChanging) : this()
        {
            InitAvailablesChoices(factories);
            m_onWizardControlChanging = onWizardControlChanging;
        }

        private void InitAvailablesChoices(IEnumerable<IGuiDataInterfaceFactory> factories)
        {
            foreach (var factory in factories)
            {
                // The flow panel positions the buttons, so Location is not used. Width and Height
                // come after Size in the initializer, so each button ends up 500 by 100. The name
                // and description are shown as HTML, and Tag carries the factory for the click
                // handler.
                var simpleButton = new SimpleButtonExtension
                {
                    AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True,
                    Location = new Point(12, 12),
                    Name = "DataInterfaceTypeSelectionWizardControl_",
                    Size = new Size(242, 67),
                    TabIndex = 0,
                    Text = "<b>" + factory.Name + "</b><br>" + factory.Description,
                    Tag = factory,
                    Image = factory.Logo.Resize(64, 64),
                    Width = 500,
                    Height = 100,
                };
                simpleButton.Click += OnButtonClick;
                simpleButton.Appearance.Options.UseTextOptions = true;
                simpleButton.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                simpleButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                m_flpCheckBoxesLayout.Controls.Add(simpleButton);
            }

            // Forward navigation is left to the button click handler.
            AllowNext = false;
            AllowFinish = false;
        }

        /// <summary>
        /// The current page is passed as both previous and next page, so the owner's
        /// PrevUserControl check matches this page. The owner rebuilds the following pages before
        /// SetNextUserControl moves on.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            SelectedFactory = (IGuiDataInterfaceFactory)((SimpleButtonExtension)sender).Tag;
            OnDeactivated(new WizardUserControlChangingEventArgs(Dialog.SelectedUserControl, Dialog.SelectedUserControl, DevExpress.XtraWizard.Direction.Forward));
            Dialog.SetNextUserControl();
        }

        private DataInterfaceTypeSelectionWizardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The owner's callback runs after the base handling.
        /// </summary>
        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);
            m_onWizardControlChanging(Dialog, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is not null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        private IContainer components;
        private FlowLayoutPanel m_flpCheckBoxesLayout;
        private TableLayoutPanel m_tlpMainLayout;

        /// <summary>
        /// Designer layout: a 3 by 3 table with 50% outer rows and columns centres the button panel
        /// in the middle cell.
        /// </summary>
        private void InitializeComponent()
        {
            m_flpCheckBoxesLayout = new FlowLayoutPanel();
            m_tlpMainLayout = new TableLayoutPanel();
            m_tlpMainLayout.SuspendLayout();
            SuspendLayout();
            // 
            // m_flpCheckBoxesLayout
            // 
            m_flpCheckBoxesLayout.AutoSize = true;
            m_flpCheckBoxesLayout.Dock = DockStyle.Fill;
            m_flpCheckBoxesLayout.FlowDirection = FlowDirection.TopDown;
            m_flpCheckBoxesLayout.Location = new Point(310, 140);
            m_flpCheckBoxesLayout.Margin = new Padding(0);
            m_flpCheckBoxesLayout.MinimumSize = new Size(20, 20);
            m_flpCheckBoxesLayout.Name = "m_flpCheckBoxesLayout";
            m_flpCheckBoxesLayout.Size = new Size(20, 20);
            m_flpCheckBoxesLayout.TabIndex = 0;
            // 
            // m_tlpMainLayout
            // 
            m_tlpMainLayout.ColumnCount = 3;
            m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle());
            m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tlpMainLayout.Controls.Add(m_flpCheckBoxesLayout, 1, 1);
            m_tlpMainLayout.Dock = DockStyle.Fill;
            m_tlpMainLayout.Location = new Point(0, 0);
            m_tlpMainLayout.Name = "m_tlpMainLayout";
            m_tlpMainLayout.RowCount = 3;
            m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            m_tlpMainLayout.RowStyles.Add(new RowStyle());
            m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            m_tlpMainLayout.Size = new Size(640, 300);
            m_tlpMainLayout.TabIndex = 1;
            // 
            // DataInterfaceTypeSelectionWizardControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tlpMainLayout);
            LongDescriptionText = "Please select the data source type.";
            Name = "DataInterfaceTypeSelectionWizardControl";
            ShortDescriptionText = "Data Source Type Selection";
            Size = new Size(640, 300);
            Title = "Data Source Type Selection";
            m_tlpMainLayout.ResumeLayout(false);
            m_tlpMainLayout.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}

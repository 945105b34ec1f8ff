namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    partial class FullSpectrumPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private global::ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private global::ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
        private Controls.XmcDualProcessingBlockSetup m_dpsProcessingBlockSetup;
        private global::Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
        private System.Windows.Forms.TableLayoutPanel m_tblDescription;
        private System.Windows.Forms.Label m_lblDescription;
        private System.Windows.Forms.TableLayoutPanel m_tblMain;
        private System.Windows.Forms.GroupBox m_gbFullSpectrumProcessing;
        private global::ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtOutputName;
        private System.Windows.Forms.Label m_lblOutputName;
        private System.Windows.Forms.Label m_lblXSpectrum;
        private System.Windows.Forms.Label m_lblOutputState;
        private System.Windows.Forms.Label m_lblYSpectrum;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        private global::ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbXSpectrum;
        private global::ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbYSpectrum;
        private System.Windows.Forms.TableLayoutPanel m_tlpFullSpectrumProcessing;
        private System.Windows.Forms.Label m_lblOutputId;
        private global::ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox m_txtOutputId;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FullSpectrumPane));
            this.m_txtDescription = new global::ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_edbState = new global::ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_dpsProcessingBlockSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcDualProcessingBlockSetup();
            this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_tblDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbFullSpectrumProcessing = new System.Windows.Forms.GroupBox();
            this.m_txtOutputName = new global::ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblOutputName = new System.Windows.Forms.Label();
            this.m_lblXSpectrum = new System.Windows.Forms.Label();
            this.m_lblOutputState = new System.Windows.Forms.Label();
            this.m_lblYSpectrum = new System.Windows.Forms.Label();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbXSpectrum = new global::ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_cbYSpectrum = new global::ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_tlpFullSpectrumProcessing = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblOutputId = new System.Windows.Forms.Label();
            this.m_txtOutputId = new global::ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox();
            this.m_tblDescription.SuspendLayout();
            this.m_tblMain.SuspendLayout();
            this.m_gbFullSpectrumProcessing.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            this.m_tlpLeft.SuspendLayout();
            this.m_tlpFullSpectrumProcessing.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.HiglightColor = global::ch.AlraBex.Lantaria.Controls.RtfColor.Yellow;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = global::ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // m_edbState
            // 
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Value = false;
            // 
            // m_dpsProcessingBlockSetup
            // 
            resources.ApplyResources(this.m_dpsProcessingBlockSetup, "m_dpsProcessingBlockSetup");
            this.m_dpsProcessingBlockSetup.Name = "m_dpsProcessingBlockSetup";
            // 
            // nSplitter1
            // 
            resources.ApplyResources(this.nSplitter1, "nSplitter1");
            this.nSplitter1.MinimumSize = new System.Drawing.Size(34, 5);
            this.nSplitter1.Name = "nSplitter1";
            this.nSplitter1.TabStop = false;
            // 
            // m_tblDescription
            // 
            resources.ApplyResources(this.m_tblDescription, "m_tblDescription");
            this.m_tblDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tblDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tblDescription.Name = "m_tblDescription";
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.Name = "m_lblDescription";
            // 
            // m_tblMain
            // 
            resources.ApplyResources(this.m_tblMain, "m_tblMain");
            this.m_tblMain.Controls.Add(this.m_gbFullSpectrumProcessing, 0, 1);
            this.m_tblMain.Controls.Add(this.m_dpsProcessingBlockSetup, 0, 0);
            this.m_tblMain.MinimumSize = new System.Drawing.Size(751, 435);
            this.m_tblMain.Name = "m_tblMain";
            // 
            // m_gbFullSpectrumProcessing
            // 
            this.m_gbFullSpectrumProcessing.Controls.Add(this.m_tlpFullSpectrumProcessing);
            resources.ApplyResources(this.m_gbFullSpectrumProcessing, "m_gbFullSpectrumProcessing");
            this.m_gbFullSpectrumProcessing.Name = "m_gbFullSpectrumProcessing";
            this.m_gbFullSpectrumProcessing.TabStop = false;
            // 
            // m_txtOutputName
            // 
            resources.ApplyResources(this.m_txtOutputName, "m_txtOutputName");
            this.m_txtOutputName.FieldReadOnly = false;
            this.m_txtOutputName.InformationMessage = "";
            this.m_txtOutputName.IsForwardNavigation = false;
            this.m_txtOutputName.Name = "m_txtOutputName";
            this.m_txtOutputName.NavigationName = null;
            this.m_txtOutputName.ReadOnly = false;
            this.m_txtOutputName.ShowNavigation = false;
            this.m_txtOutputName.UseSystemPasswordChar = false;
            // 
            // m_lblOutputName
            // 
            resources.ApplyResources(this.m_lblOutputName, "m_lblOutputName");
            this.m_lblOutputName.Name = "m_lblOutputName";
            // 
            // m_lblXSpectrum
            // 
            resources.ApplyResources(this.m_lblXSpectrum, "m_lblXSpectrum");
            this.m_lblXSpectrum.Name = "m_lblXSpectrum";
            // 
            // m_lblOutputState
            // 
            resources.ApplyResources(this.m_lblOutputState, "m_lblOutputState");
            this.m_lblOutputState.Name = "m_lblOutputState";
            // 
            // m_lblYSpectrum
            // 
            resources.ApplyResources(this.m_lblYSpectrum, "m_lblYSpectrum");
            this.m_lblYSpectrum.Name = "m_lblYSpectrum";
            // 
            // m_tlpRight
            // 
            resources.ApplyResources(this.m_tlpRight, "m_tlpRight");
            this.m_tlpRight.Controls.Add(this.m_txtOutputId, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_lblOutputId, 0, 1);
            this.m_tlpRight.Controls.Add(this.m_cbYSpectrum, 1, 3);
            this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_lblOutputState, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_lblYSpectrum, 0, 3);
            this.m_tlpRight.Name = "m_tlpRight";
            // 
            // m_tlpLeft
            // 
            resources.ApplyResources(this.m_tlpLeft, "m_tlpLeft");
            this.m_tlpLeft.Controls.Add(this.m_cbXSpectrum, 1, 3);
            this.m_tlpLeft.Controls.Add(this.m_lblOutputName, 0, 0);
            this.m_tlpLeft.Controls.Add(this.m_lblXSpectrum, 0, 3);
            this.m_tlpLeft.Controls.Add(this.m_txtOutputName, 1, 0);
            this.m_tlpLeft.Name = "m_tlpLeft";
            // 
            // m_cbXSpectrum
            // 
            resources.ApplyResources(this.m_cbXSpectrum, "m_cbXSpectrum");
            this.m_cbXSpectrum.DropDownWidth = 0;
            this.m_cbXSpectrum.Editable = false;
            this.m_cbXSpectrum.FieldReadOnly = false;
            this.m_cbXSpectrum.ImageList = null;
            this.m_cbXSpectrum.Name = "m_cbXSpectrum";
            this.m_cbXSpectrum.SelectedIndex = -1;
            this.m_cbXSpectrum.SelectedItem = null;
            this.m_cbXSpectrum.SelectedValue = null;
            this.m_cbXSpectrum.Sorted = false;
            this.m_cbXSpectrum.UseAutoDropDownWidth = true;
            this.m_cbXSpectrum.UseAutoFill = true;
            // 
            // m_cbYSpectrum
            // 
            resources.ApplyResources(this.m_cbYSpectrum, "m_cbYSpectrum");
            this.m_cbYSpectrum.DropDownWidth = 0;
            this.m_cbYSpectrum.Editable = false;
            this.m_cbYSpectrum.FieldReadOnly = false;
            this.m_cbYSpectrum.ImageList = null;
            this.m_cbYSpectrum.Name = "m_cbYSpectrum";
            this.m_cbYSpectrum.SelectedIndex = -1;
            this.m_cbYSpectrum.SelectedItem = null;
            this.m_cbYSpectrum.SelectedValue = null;
            this.m_cbYSpectrum.Sorted = false;
            this.m_cbYSpectrum.UseAutoDropDownWidth = true;
            this.m_cbYSpectrum.UseAutoFill = true;
            // 
            // m_tlpFullSpectrumProcessing
            // 
            resources.ApplyResources(this.m_tlpFullSpectrumProcessing, "m_tlpFullSpectrumProcessing");
            this.m_tlpFullSpectrumProcessing.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tlpFullSpectrumProcessing.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpFullSpectrumProcessing.Name = "m_tlpFullSpectrumProcessing";
            // 
            // m_lblOutputId
            // 
            resources.ApplyResources(this.m_lblOutputId, "m_lblOutputId");
            this.m_lblOutputId.Name = "m_lblOutputId";
            // 
            // m_txtOutputId
            // 
            resources.ApplyResources(this.m_txtOutputId, "m_txtOutputId");
            this.m_txtOutputId.EnabledToolTip = "OutputId";
            this.m_txtOutputId.Name = "m_txtOutputId";
            // 
            // FullSpectrumPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nSplitter1);
            this.Controls.Add(this.m_tblDescription);
            this.Controls.Add(this.m_tblMain);
            this.MinimumSize = new System.Drawing.Size(751, 300);
            this.Name = "FullSpectrumPane";
            this.m_tblDescription.ResumeLayout(false);
            this.m_tblMain.ResumeLayout(false);
            this.m_gbFullSpectrumProcessing.ResumeLayout(false);
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            this.m_tlpFullSpectrumProcessing.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.Documents.ParameterPanes
{
   partial class DmsXtranDualShaftRelativeProcessingBlockPane 
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DmsXtranDualShaftRelativeProcessingBlockPane));
         this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
         this.m_tblTop = new System.Windows.Forms.TableLayoutPanel();
         this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
         this.m_lblState = new System.Windows.Forms.Label();
         this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.m_tblChannelSetup = new System.Windows.Forms.TableLayoutPanel();
         this.m_spYChannelSetup = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.Controls.DmsXtranDynamicChannelSetup();
         this.m_spXChannelSetup = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.Controls.DmsXtranDynamicChannelSetup();
         this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
         this.m_tblDescription = new System.Windows.Forms.TableLayoutPanel();
         this.m_lblDescription = new System.Windows.Forms.Label();
         this.m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
         this.m_xProcessingBlockWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
         this.m_yProcessingBlockWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
         this.m_tblMain.SuspendLayout();
         this.m_tblTop.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
         this.m_tblChannelSetup.SuspendLayout();
         this.m_tblDescription.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // m_tblMain
         // 
         resources.ApplyResources(this.m_tblMain, "m_tblMain");
         this.m_tblMain.Controls.Add(this.m_tblTop, 0, 0);
         this.m_tblMain.Controls.Add(this.m_tblChannelSetup, 0, 2);
         this.m_tblMain.Name = "m_tblMain";
         // 
         // m_tblTop
         // 
         resources.ApplyResources(this.m_tblTop, "m_tblTop");
         this.m_tblTop.Controls.Add(this.m_edbState, 4, 0);
         this.m_tblTop.Controls.Add(this.m_lblState, 3, 0);
         this.m_tblTop.Controls.Add(this.m_txtName, 1, 0);
         this.m_tblTop.Controls.Add(this.label2, 0, 0);
         this.m_tblTop.Name = "m_tblTop";
         // 
         // m_edbState
         // 
         this.m_edbState.BindingPropertyName = null;
         resources.ApplyResources(this.m_edbState, "m_edbState");
         this.m_edbState.Name = "m_edbState";
         this.m_edbState.SelectedValue = false;
         // 
         // m_lblState
         // 
         resources.ApplyResources(this.m_lblState, "m_lblState");
         this.m_lblState.Name = "m_lblState";
         // 
         // m_txtName
         // 
         this.m_txtName.BindingPropertyName = null;
         resources.ApplyResources(this.m_txtName, "m_txtName");
         this.m_txtName.Name = "m_txtName";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // m_tblChannelSetup
         // 
         resources.ApplyResources(this.m_tblChannelSetup, "m_tblChannelSetup");
         this.m_tblChannelSetup.Controls.Add(this.m_spYChannelSetup, 1, 0);
         this.m_tblChannelSetup.Controls.Add(this.m_spXChannelSetup, 0, 0);
         this.m_tblChannelSetup.Name = "m_tblChannelSetup";
         // 
         // m_spYChannelSetup
         // 
         resources.ApplyResources(this.m_spYChannelSetup, "m_spYChannelSetup");
         this.m_spYChannelSetup.Name = "m_spYChannelSetup";
         this.m_spYChannelSetup.Title = "Y";
         // 
         // m_spXChannelSetup
         // 
         resources.ApplyResources(this.m_spXChannelSetup, "m_spXChannelSetup");
         this.m_spXChannelSetup.Name = "m_spXChannelSetup";
         this.m_spXChannelSetup.Title = "X";
         // 
         // nSplitter1
         // 
         resources.ApplyResources(this.nSplitter1, "nSplitter1");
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
         // m_txtDescription
         // 
         this.m_txtDescription.BindingPropertyName = null;
         resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
         this.m_txtDescription.Name = "m_txtDescription";
         this.m_txtDescription.UseOptimizedRendering = true;
         // 
         // m_xProcessingBlockWatcher
         // 
         this.m_xProcessingBlockWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnXProcessingBlockWatcherValueChanged);
         // 
         // m_yProcessingBlockWatcher
         // 
         this.m_yProcessingBlockWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnYProcessingBlockWatcherValueChanged);
         // 
         // DmsXtranDualShaftRelativeProcessingBlockPane
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_tblMain);
         this.Controls.Add(this.nSplitter1);
         this.Controls.Add(this.m_tblDescription);
         this.MinimumSize = new System.Drawing.Size(734, 504);
         this.Name = "DmsXtranDualShaftRelativeProcessingBlockPane";
         this.m_tblMain.ResumeLayout(false);
         this.m_tblTop.ResumeLayout(false);
         this.m_tblTop.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
         this.m_tblChannelSetup.ResumeLayout(false);
         this.m_tblDescription.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion
      private System.Windows.Forms.TableLayoutPanel m_tblMain;
      private Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
      private System.Windows.Forms.TableLayoutPanel m_tblTop;
      private System.Windows.Forms.Label label2;
      private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
      private System.Windows.Forms.Label m_lblState;
      private System.Windows.Forms.TableLayoutPanel m_tblChannelSetup;
      private Configurator.Dms.Xtran.Controls.DmsXtranDynamicChannelSetup m_spXChannelSetup;
      private Configurator.Dms.Xtran.Controls.DmsXtranDynamicChannelSetup m_spYChannelSetup;
      private System.Windows.Forms.TableLayoutPanel m_tblDescription;
      private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
      private System.Windows.Forms.Label m_lblDescription;
      private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
      private ch.AlraBex.Lantaria.Controls.BindingWatcher m_xProcessingBlockWatcher;
      private ch.AlraBex.Lantaria.Controls.BindingWatcher m_yProcessingBlockWatcher;
   }
}

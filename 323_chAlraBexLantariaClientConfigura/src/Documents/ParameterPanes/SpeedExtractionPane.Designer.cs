namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;

partial class SpeedExtractionPane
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedExtractionPane));
		this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
		this.m_grpExtraction = new Nevron.UI.WinForm.Controls.NGroupBox();
		this.m_tlpExtraction = new System.Windows.Forms.TableLayoutPanel();
		this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
		this.m_lblName = new System.Windows.Forms.Label();
		this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
		this.m_lblState = new System.Windows.Forms.Label();
		this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
		this.m_variableSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcStaticDataEntitiesSetup();
		this.m_tlpMain.SuspendLayout();
		this.m_grpExtraction.SuspendLayout();
		this.m_tlpExtraction.SuspendLayout();
		this.m_tlpLeft.SuspendLayout();
		this.m_tlpRight.SuspendLayout();
		this.SuspendLayout();
		// 
		// m_tlpMain
		// 
		resources.ApplyResources(this.m_tlpMain, "m_tlpMain");
		this.m_tlpMain.Controls.Add(this.m_grpExtraction, 0, 0);
		this.m_tlpMain.Controls.Add(this.m_variableSetup, 0, 1);
		this.m_tlpMain.Name = "m_tlpMain";
		// 
		// m_grpExtraction
		// 
		this.m_grpExtraction.Controls.Add(this.m_tlpExtraction);
		resources.ApplyResources(this.m_grpExtraction, "m_grpExtraction");
		this.m_grpExtraction.Name = "m_grpExtraction";
		this.m_grpExtraction.TabStop = false;
		// 
		// m_tlpExtraction
		// 
		resources.ApplyResources(this.m_tlpExtraction, "m_tlpExtraction");
		this.m_tlpExtraction.Controls.Add(this.m_tlpLeft, 0, 0);
		this.m_tlpExtraction.Controls.Add(this.m_tlpRight, 2, 0);
		this.m_tlpExtraction.Name = "m_tlpExtraction";
		// 
		// m_tlpLeft
		// 
		resources.ApplyResources(this.m_tlpLeft, "m_tlpLeft");
		this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
		this.m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
		this.m_tlpLeft.Name = "m_tlpLeft";
		// 
		// m_lblName
		// 
		resources.ApplyResources(this.m_lblName, "m_lblName");
		this.m_lblName.Name = "m_lblName";
		// 
		// m_txtName
		// 
		resources.ApplyResources(this.m_txtName, "m_txtName");
		this.m_txtName.FieldReadOnly = false;
		this.m_txtName.InformationMessage = "";
		this.m_txtName.IsForwardNavigation = false;
		this.m_txtName.Name = "m_txtName";
		this.m_txtName.NavigationName = null;
		this.m_txtName.ReadOnly = false;
		this.m_txtName.ShowNavigation = false;
		this.m_txtName.UseSystemPasswordChar = false;
		// 
		// m_tlpRight
		// 
		resources.ApplyResources(this.m_tlpRight, "m_tlpRight");
		this.m_tlpRight.Controls.Add(this.m_lblState, 0, 0);
		this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
		this.m_tlpRight.Name = "m_tlpRight";
		// 
		// m_lblState
		// 
		resources.ApplyResources(this.m_lblState, "m_lblState");
		this.m_lblState.Name = "m_lblState";
		// 
		// m_edbState
		// 
		resources.ApplyResources(this.m_edbState, "m_edbState");
		this.m_edbState.Name = "m_edbState";
		this.m_edbState.Value = false;
		// 
		// m_variableSetup
		// 
		resources.ApplyResources(this.m_variableSetup, "m_variableSetup");
		this.m_variableSetup.ExtractionProcessing = null;
		this.m_variableSetup.MinimumSize = new System.Drawing.Size(733, 468);
		this.m_variableSetup.Name = "m_variableSetup";
		// 
		// SpeedExtractionPane
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.m_tlpMain);
		this.MinimumSize = new System.Drawing.Size(804, 0);
		this.Name = "SpeedExtractionPane";
		this.m_tlpMain.ResumeLayout(false);
		this.m_grpExtraction.ResumeLayout(false);
		this.m_tlpExtraction.ResumeLayout(false);
		this.m_tlpLeft.ResumeLayout(false);
		this.m_tlpLeft.PerformLayout();
		this.m_tlpRight.ResumeLayout(false);
		this.m_tlpRight.PerformLayout();
		this.ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.TableLayoutPanel m_tlpMain;
	private Nevron.UI.WinForm.Controls.NGroupBox m_grpExtraction;
	private System.Windows.Forms.TableLayoutPanel m_tlpExtraction;
	private System.Windows.Forms.Label m_lblState;
	private System.Windows.Forms.Label m_lblName;
	private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
	private ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcStaticDataEntitiesSetup m_variableSetup;
	private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
	private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
	private System.Windows.Forms.TableLayoutPanel m_tlpRight;
}

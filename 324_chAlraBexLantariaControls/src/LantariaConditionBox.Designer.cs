using ch.AlraBex.Lantaria.Controls.ConditionBox;
using Nevron.UI.WinForm.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
    partial class LantariaConditionBox
    {
		System.ComponentModel.IContainer components;
		NTreeViewEx m_treeView;
		LantariaDataConditionBox m_dataEditor;
		LantariaStateConditionBox m_stateEditor;
		NContextMenu m_mnuAssertion;
		ImageList m_imageList;
		NContextMenu m_mnuGroup;
		NContextMenu m_mnuGlobal;
		NCommand m_cmdAnd;
		NCommand m_cmdOr;
		NCommand m_cmdXor;
		NCommand m_cmdNand;
		NCommand m_cmdNor;
		NCommand m_cmdNXor;
		NCommand m_cmdGblAddGroup;
		NCommand m_cmdGblAddDataAssertion;
		NCommand m_cmdGblAddGenericStateAssertion;
		NCommand m_cmdAddGroup;
		NCommand m_cmdAddDataAssertion;
		NCommand m_cmdAddGenericStateAssertion;
		NCommand m_cmdDeleteAssertion;
		NCommand m_cmdDeleteGroup;

		#region Component Designer generated code

        [SuppressMessage("Microsoft.Maintainability","CA1502:AvoidExcessiveComplexity",Justification="Form")]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaConditionBox));
			this.m_treeView = new NTreeViewEx();
			this.m_dataEditor = new LantariaDataConditionBox();
			this.m_stateEditor = new LantariaStateConditionBox();
			this.m_mnuAssertion = new Nevron.UI.WinForm.Controls.NContextMenu();
			this.m_cmdDeleteAssertion = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.m_mnuGroup = new Nevron.UI.WinForm.Controls.NContextMenu();
			this.m_cmdAnd = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdOr = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdNand = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdNor = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdXor = new NCommand();
			this.m_cmdNXor = new NCommand();
			this.m_cmdAddGroup = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdAddDataAssertion = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdAddGenericStateAssertion = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdDeleteGroup = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_mnuGlobal = new Nevron.UI.WinForm.Controls.NContextMenu();
			this.m_cmdGblAddGroup = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdGblAddDataAssertion = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_cmdGblAddGenericStateAssertion = new Nevron.UI.WinForm.Controls.NCommand();
			this.m_treeView.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_treeView
			// 
			m_treeView.Controls.Add(m_dataEditor);
			m_treeView.Controls.Add(m_stateEditor);
			this.m_treeView.Dock = DockStyle.Fill;
			this.m_treeView.HideSelection = true;
			this.m_treeView.ItemTextProcessMode = Nevron.UI.WinForm.Controls.ItemTextProcessMode.Style;
			this.m_treeView.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))),((int)(((byte)(127)))),((int)(((byte)(127)))));
			this.m_treeView.Location = new System.Drawing.Point(0,0);
			this.m_treeView.Name = "m_treeView";
			this.m_treeView.SelectionMode = Nevron.UI.WinForm.Controls.ItemSelectionMode.ExtendedSelect;
			this.m_treeView.ShowFocusedItemCues = false;
			this.m_treeView.Size = new System.Drawing.Size(668,463);
			this.m_treeView.TabIndex = 0;
			this.m_treeView.TrackHotState = false;
			this.m_treeView.MouseClick += OnMouseClick;
			// 
			// m_dataEditor
			// 
			this.m_dataEditor.BackColor = System.Drawing.Color.Transparent;
			this.m_dataEditor.Condition = null;
			this.m_dataEditor.Entities = null;
			this.m_dataEditor.Location = new System.Drawing.Point(18,99);
			this.m_dataEditor.Name = "m_dataEditor";
			this.m_dataEditor.Size = new System.Drawing.Size(542,24);
			this.m_dataEditor.TabIndex = 1;
			this.m_dataEditor.Visible = false;
			// 
			// m_stateEditor
			// 
			this.m_stateEditor.BackColor = System.Drawing.Color.Transparent;
			this.m_stateEditor.Condition = null;
			this.m_stateEditor.Entities = null;
			this.m_stateEditor.Location = new System.Drawing.Point(18,134);
			this.m_stateEditor.Name = "m_stateEditor";
			this.m_stateEditor.Size = new System.Drawing.Size(542,24);
			this.m_stateEditor.TabIndex = 1;
			this.m_stateEditor.Visible = false;
			// 
			// m_mnuAssertion
			// 
			this.m_mnuAssertion.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {this.m_cmdDeleteAssertion});
			this.m_mnuAssertion.ImageList = this.m_imageList;
			this.m_mnuAssertion.CommandClick += OnAssertionMenuClick;
			// 
			// m_cmdDeleteAssertion
			// 
			this.m_cmdDeleteAssertion.Properties.ImageIndex = 0;
			this.m_cmdDeleteAssertion.Properties.Text = "Delete";
			// 
			// m_imageList
			// 
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imageList.Images.SetKeyName(0,"Delete");
			// 
			// m_mnuGroup
			// 
			this.m_mnuGroup.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {this.m_cmdAnd,this.m_cmdOr,this.m_cmdNand,this.m_cmdNor,this.m_cmdXor,this.m_cmdNXor,this.m_cmdAddGroup,this.m_cmdAddDataAssertion,this.m_cmdAddGenericStateAssertion,this.m_cmdDeleteGroup});
			this.m_mnuGroup.ImageList = this.m_imageList;
			this.m_mnuGroup.CommandClick += OnGroupMenuClick;
			this.m_mnuGroup.Showing += OnMenuGroupDisplaying;
			// 
			// m_cmdAnd
			// 
			this.m_cmdAnd.Properties.Text = "\'And\' Group";
			// 
			// m_cmdOr
			// 
			this.m_cmdOr.Properties.Text = "\'Or\' Group";
			// 
			// m_cmdNand
			// 
			this.m_cmdNand.Properties.Text = "\'Nand\' Group";
			// 
			// m_cmdNor
			// 
			this.m_cmdNor.Properties.Text = "\'Nor\' Group";
			// 
			// m_cmdXor
			// 
			this.m_cmdXor.Properties.Text = "\'Xor\' Group";
			// 
			// m_cmdNXor
			// 
			this.m_cmdNXor.Properties.Text = "\'NXor\' Group";
			// 
			// m_cmdAddGroup
			// 
			this.m_cmdAddGroup.Properties.BeginGroup = true;
			this.m_cmdAddGroup.Properties.Text = "New Group";
			// 
			// m_cmdAddDataAssertion
			// 
			this.m_cmdAddDataAssertion.Properties.Text = "New Data Condition";
			// 
			// m_cmdAddGenericStateAssertion
			// 
			this.m_cmdAddGenericStateAssertion.Properties.Text = "New State Condition";
			this.m_cmdAddGenericStateAssertion.Properties.Visible = false;
			// 
			// m_cmdDeleteGroup
			// 
			this.m_cmdDeleteGroup.Properties.BeginGroup = true;
			this.m_cmdDeleteGroup.Properties.ImageIndex = 0;
			this.m_cmdDeleteGroup.Properties.Text = "Delete";
			// 
			// m_mnuGlobal
			// 
			this.m_mnuGlobal.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {this.m_cmdGblAddGroup,this.m_cmdGblAddDataAssertion,this.m_cmdGblAddGenericStateAssertion});
			this.m_mnuGlobal.CommandClick += OnGlobalMenuClick;
			this.m_mnuGlobal.Showing += OnMenuGlobalDisplaying;
			// 
			// m_cmdGblAddGroup
			// 
			this.m_cmdGblAddGroup.Properties.Text = "New Group";
			// 
			// m_cmdGblAddDataAssertion
			// 
			this.m_cmdGblAddDataAssertion.Properties.Text = "New Data Condition";
			// 
			// m_cmdGblAddGenericStateAssertion
			// 
			this.m_cmdGblAddGenericStateAssertion.Properties.Text = "New State Condition";
			// 
			// LantariaConditionViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_treeView);
			this.Name = "LantariaConditionViewer";
			this.Size = new System.Drawing.Size(668,463);
			this.m_treeView.ResumeLayout(false);
			this.ResumeLayout(false);
    }
		#endregion
	}
}

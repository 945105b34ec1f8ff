/*
 * Shows a Stage's name, description, axial position and property-set type, together with the list
 * of points attached to it. The overridden hooks do the work: RegisterControls maps each control
 * to a Stage property with a binding mode and a role, BindParameters resets the property-set tabs
 * and fills and watches the attached-points list, and UnbindParameters stops watching and empties
 * that list. After each bind only the global tab remains, and each tab change decides whether the
 * tab control shows a close button.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;



namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
	public class StagePane : ParameterBasePane
	{
		#region Ui Controls Declaration

		private System.ComponentModel.IContainer components;
		private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Nevron.UI.WinForm.Controls.NTabControl m_tcPropertySets;
		private Nevron.UI.WinForm.Controls.NTabPage m_tabGlobal;
		private System.Windows.Forms.TableLayoutPanel m_tblGlobal;
		private Lantaria.Controls.LantariaPhysicalValueBox m_pvxAxialPosition;
		private System.Windows.Forms.Label m_lblAxialPosition;
		private Lantaria.Controls.LantariaComboBox m_cbxPropertySetType;
		private System.Windows.Forms.Label m_lblType;
		private System.Windows.Forms.ImageList m_imageList;
		private System.Windows.Forms.Label label1;
		private Lantaria.Controls.LantariaTextBox m_txtName;
		private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.Label label7;
		private Lantaria.Controls.LantariaRichTextBox m_txtDescription;
		private Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
		private System.Windows.Forms.Label m_lblAttachedPoints;
		private Common.Controls.AttachedPointsList m_lstAttachedPoints;
		#endregion

		/// <summary>
		/// Initializes a new instance of the StagePane class.
		/// </summary>
		public StagePane()
			: base()
		{
			// This call is needed when using the Win Forms Designer.
			InitializeComponent();

            // The designer sets PhysicalQuantity to null, so it must be set after
            // InitializeComponent. From here on the box treats its value as a distance.
            m_pvxAxialPosition.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Distance;

			// Opens the pane on the global tab.
			m_tcPropertySets.SelectedTab = m_tabGlobal;
		}

	    protected override void BindParameters()
	    {
	        base.BindParameters();

            var stage = GetObject<Stage>();

	        // Clears the combo items and every tab, then re-adds only the global tab. This keeps
	        // property sets from a previously bound stage from lingering.
	        InitializePropertySets();

	        m_lstAttachedPoints.Initialize(stage.Points);

		    // The second argument is this method's name. UnbindParameters passes its own name to
		    // the matching unbind call.
		    m_lstAttachedPoints.BindPointsWatcher(stage, MethodBase.GetCurrentMethod().Name);
	    }

	    protected override void UnbindParameters()
	    {
		    base.UnbindParameters();

		    var stage = GetObject<Stage>();

		    // Stops watching the same stage's points before the list is emptied.
		    m_lstAttachedPoints.UnbindPointsWatcher(stage, MethodBase.GetCurrentMethod().Name);
		    m_lstAttachedPoints.Clear();
	    }

	    protected override void RegisterControls()
	    {
	        var stageType = typeof (Stage);
	        // Only the property-set type is registered read-write; the name, description and axial
	        // position are read-only. All four use the Service role.
	        ControlsManager.RegisterControl(m_txtName, "NameMessages", stageType, BindingType.ReadOnly, LantariaRole.Service);
            ControlsManager.RegisterControl(m_txtDescription, "Description", stageType, BindingType.ReadOnly, LantariaRole.Service);
            ControlsManager.RegisterControl(m_pvxAxialPosition, "AxialPosition", stageType, BindingType.ReadOnly, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxPropertySetType, "PropertySetType", stageType, BindingType.ReadWrite, LantariaRole.Service);
	    }

        private void InitializePropertySets()
        {
            m_cbxPropertySetType.ListBoxItems.Clear();
            m_tcPropertySets.TabPages.Clear();
            m_tcPropertySets.TabPages.Add(m_tabGlobal);
        }

        private void SetPropertySetControlState()
        {
            // No close button is offered while the global tab is selected; any other tab gets one.
            m_tcPropertySets.HasClose = m_tcPropertySets.SelectedTab != m_tabGlobal;
        }

        private void OnTcPropertySetTabChanged(object sender, EventArgs e)
        {
            SetPropertySetControlState();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StagePane));
            this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tcPropertySets = new Nevron.UI.WinForm.Controls.NTabControl();
            this.m_tabGlobal = new Nevron.UI.WinForm.Controls.NTabPage();
            this.m_tblGlobal = new System.Windows.Forms.TableLayoutPanel();
            this.m_lstAttachedPoints = new global::ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.AttachedPointsList();
            this.m_lblAttachedPoints = new System.Windows.Forms.Label();
            this.m_pvxAxialPosition = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblAxialPosition = new System.Windows.Forms.Label();
            this.m_cbxPropertySetType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblType = new System.Windows.Forms.Label();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.nuiPanel2 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
            this.nuiPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_tcPropertySets.SuspendLayout();
            this.m_tabGlobal.SuspendLayout();
            this.m_tblGlobal.SuspendLayout();
            this.nuiPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // nuiPanel1
            // 
            this.nuiPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
            this.nuiPanel1.Name = "nuiPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_tcPropertySets, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.SetColumnSpan(this.m_tcPropertySets, 5);
            // 
            // m_tcPropertySets
            // 
            this.m_tcPropertySets.Controls.Add(this.m_tabGlobal);
            resources.ApplyResources(this.m_tcPropertySets, "m_tcPropertySets");
            this.m_tcPropertySets.ImageList = this.m_imageList;
            this.m_tcPropertySets.Name = "m_tcPropertySets";
            this.m_tcPropertySets.Selectable = true;
            this.m_tcPropertySets.SelectedIndex = 1;
            this.m_tcPropertySets.SelectedTabChanged += new System.EventHandler(this.OnTcPropertySetTabChanged);
            // 
            // m_tabGlobal
            // 
            this.m_tabGlobal.Controls.Add(this.m_tblGlobal);
            resources.ApplyResources(this.m_tabGlobal, "m_tabGlobal");
            this.m_tabGlobal.Name = "m_tabGlobal";
            // 
            // m_tblGlobal
            // 
            resources.ApplyResources(this.m_tblGlobal, "m_tblGlobal");
            this.m_tblGlobal.Controls.Add(this.m_lstAttachedPoints, 0, 3);
            this.m_tblGlobal.Controls.Add(this.m_lblAttachedPoints, 0, 2);
            this.m_tblGlobal.Controls.Add(this.m_pvxAxialPosition, 1, 0);
            this.m_tblGlobal.Controls.Add(this.m_lblAxialPosition, 0, 0);
            this.m_tblGlobal.Name = "m_tblGlobal";
            this.m_tblGlobal.SetColumnSpan(this.m_lstAttachedPoints, 5);
            // 
            // m_lstAttachedPoints
            // 
            resources.ApplyResources(this.m_lstAttachedPoints, "m_lstAttachedPoints");
            this.m_lstAttachedPoints.Name = "m_lstAttachedPoints";
            // 
            // m_lblAttachedPoints
            // 
            resources.ApplyResources(this.m_lblAttachedPoints, "m_lblAttachedPoints");
            this.m_lblAttachedPoints.Name = "m_lblAttachedPoints";
            // 
            // m_pvxAxialPosition
            // 
            resources.ApplyResources(this.m_pvxAxialPosition, "m_pvxAxialPosition");
            this.m_pvxAxialPosition.Name = "m_pvxAxialPosition";
            this.m_pvxAxialPosition.PhysicalQuantity = null;
            this.m_pvxAxialPosition.ReadOnly = false;
            // 
            // m_lblAxialPosition
            // 
            resources.ApplyResources(this.m_lblAxialPosition, "m_lblAxialPosition");
            this.m_lblAxialPosition.Name = "m_lblAxialPosition";
            // 
            // m_cbxPropertySetType
            // 
            resources.ApplyResources(this.m_cbxPropertySetType, "m_cbxPropertySetType");
            this.m_cbxPropertySetType.Editable = false;
            this.m_cbxPropertySetType.FieldReadOnly = false;
            this.m_cbxPropertySetType.Name = "m_cbxPropertySetType";
            this.m_cbxPropertySetType.SelectedIndex = -1;
            this.m_cbxPropertySetType.SelectedItem = null;
            this.m_cbxPropertySetType.Sorted = false;
            this.m_cbxPropertySetType.UseAutoFill = true;
            // 
            // m_lblType
            // 
            resources.ApplyResources(this.m_lblType, "m_lblType");
            this.m_lblType.Name = "m_lblType";
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "(none)");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // nuiPanel2
            // 
            this.nuiPanel2.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.nuiPanel2.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.nuiPanel2, "nuiPanel2");
            this.nuiPanel2.MinimumSize = new System.Drawing.Size(0, 50);
            this.nuiPanel2.Name = "nuiPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_txtDescription, 0, 1);
            this.tableLayoutPanel3.MinimumSize = new System.Drawing.Size(0, 30);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // nSplitter1
            // 
            resources.ApplyResources(this.nSplitter1, "nSplitter1");
            this.nSplitter1.MinimumSize = new System.Drawing.Size(34, 5);
            this.nSplitter1.Name = "nSplitter1";
            this.nSplitter1.TabStop = false;
            // 
            // StagePane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nuiPanel1);
            this.Controls.Add(this.nSplitter1);
            this.Controls.Add(this.nuiPanel2);
            this.MinimumSize = new System.Drawing.Size(700, 300);
            this.Name = "StagePane";
            this.nuiPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_tcPropertySets.ResumeLayout(false);
            this.m_tabGlobal.ResumeLayout(false);
            this.m_tblGlobal.ResumeLayout(false);
            this.m_tblGlobal.PerformLayout();
            this.nuiPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}

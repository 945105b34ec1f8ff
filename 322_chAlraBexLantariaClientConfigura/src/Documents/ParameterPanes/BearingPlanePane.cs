/*
 * Shows and edits one BearingPlane in a pane with a name box, a description box and a tab that
 * lists the plane's attached points. The base pane calls the overrides here. BindParameters
 * fetches the plane through GetObject, fills the points list and starts watching the plane's
 * "Points" property. UnbindParameters undoes those steps with the same object and property name,
 * then empties the list. RegisterControls hands the name and description boxes to the
 * ControlsManager as read-write fields tied to the Admin role.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls;

#endregion using

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class BearingPlanePane : ParameterBasePane
    {
        #region public constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public BearingPlanePane()
        {
            InitializeComponent();
            // Opens the pane on the tab that holds the attached points list.
            m_tcPropertySets.SelectedTab = m_tabGlobal;
        }

        #endregion public constructors

        #region protected methods

        /// <summary>
        /// Binds the parameter of a ParameterPane to the GUI widgets.
        /// The GUI is initialized with the parameter
        /// </summary>
        protected override void BindParameters()
        {
            // The base class binding runs first, before the points list is touched.
            base.BindParameters();

            // The list is first filled from the plane's current Points. The watcher is then bound
            // so that later changes can reach the list.
            var bp = GetObject<BearingPlane>();
            m_lstAttachedPoints.Initialize(bp.Points);
            // Attached Points
            m_lstAttachedPoints.BindPointsWatcher(bp, "Points");
        }

        /// <summary>
        /// Release Data Bindings to the ParameterPane's Parameter
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            BearingPlane bp = GetObject<BearingPlane>();
            // The object and the "Points" name must match the ones used in BindParameters so that
            // the same watcher is released. Clear then empties the list, so a plane bound later
            // does not show old points.
            m_lstAttachedPoints.UnbindPointsWatcher(bp, "Points");
            m_lstAttachedPoints.Clear();
        }

        /// <summary>
        /// Registers the different controls into the ControlsManager
        /// </summary>
        protected override void RegisterControls()
        {
            Type bearingPlaneType = typeof(BearingPlane);
            // Both boxes are bound read-write to BearingPlane properties, and both are given the
            // Admin role from the access-rights definitions.
            ControlsManager.RegisterControl(m_txtName, "Name", bearingPlaneType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtDescription, "Description", bearingPlaneType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        }

        #endregion protected methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not when running from
            // a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BearingPlanePane));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tcPropertySets = new Nevron.UI.WinForm.Controls.NTabControl();
            this.m_tabGlobal = new Nevron.UI.WinForm.Controls.NTabPage();
            this.m_tblGlobal = new System.Windows.Forms.TableLayoutPanel();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblType = new System.Windows.Forms.Label();
            this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_pnlBottom = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.m_pnlTop = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_lblAttachedPoints = new System.Windows.Forms.Label();
            this.m_lstAttachedPoints = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.AttachedPointsList();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_tcPropertySets.SuspendLayout();
            this.m_tabGlobal.SuspendLayout();
            this.m_tblGlobal.SuspendLayout();
            this.m_pnlBottom.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.m_pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_tcPropertySets, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_tcPropertySets
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_tcPropertySets, 5);
            this.m_tcPropertySets.Controls.Add(this.m_tabGlobal);
            resources.ApplyResources(this.m_tcPropertySets, "m_tcPropertySets");
            this.m_tcPropertySets.ImageList = this.m_imageList;
            this.m_tcPropertySets.Name = "m_tcPropertySets";
            this.m_tcPropertySets.Selectable = true;
            this.m_tcPropertySets.SelectedIndex = 0;
            this.m_tcPropertySets.TabFitMode = Nevron.UI.WinForm.Controls.TabFitMode.ShrinkToFit;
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
            this.m_tblGlobal.Controls.Add(this.m_lstAttachedPoints, 0, 1);
            this.m_tblGlobal.Controls.Add(this.m_lblAttachedPoints, 0, 0);
            this.m_tblGlobal.Name = "m_tblGlobal";
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "");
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
            this.m_txtName.UseDefaultLookAndFeel = true;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_lblType
            // 
            resources.ApplyResources(this.m_lblType, "m_lblType");
            this.m_lblType.Name = "m_lblType";
            // 
            // m_splitter
            // 
            resources.ApplyResources(this.m_splitter, "m_splitter");
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.TabStop = false;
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
            // m_pnlBottom
            // 
            this.m_pnlBottom.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlBottom.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.m_pnlBottom, "m_pnlBottom");
            this.m_pnlBottom.Name = "m_pnlBottom";
            this.m_pnlBottom.UseCustomScrollBars = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_txtDescription, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // m_pnlTop
            // 
            this.m_pnlTop.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlTop.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.m_pnlTop, "m_pnlTop");
            this.m_pnlTop.Name = "m_pnlTop";
            this.m_pnlTop.UseCustomScrollBars = true;
            // 
            // m_lblAttachedPoints
            // 
            resources.ApplyResources(this.m_lblAttachedPoints, "m_lblAttachedPoints");
            this.m_lblAttachedPoints.Name = "m_lblAttachedPoints";
            // 
            // m_lstAttachedPoints
            // 
            this.m_tblGlobal.SetColumnSpan(this.m_lstAttachedPoints, 5);
            resources.ApplyResources(this.m_lstAttachedPoints, "m_lstAttachedPoints");
            this.m_lstAttachedPoints.Name = "m_lstAttachedPoints";
            // 
            // BearingPlanePane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlTop);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlBottom);
            this.Name = "BearingPlanePane";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.m_tcPropertySets.ResumeLayout(false);
            this.m_tabGlobal.ResumeLayout(false);
            this.m_tblGlobal.ResumeLayout(false);
            this.m_tblGlobal.PerformLayout();
            this.m_pnlBottom.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.m_pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #region private fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private LantariaTextBox m_txtName;
        private NSplitter m_splitter;
        private LantariaRichTextBox m_txtDescription;
        private NUIPanel m_pnlBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label7;
        private NUIPanel m_pnlTop;
        private NTabControl m_tcPropertySets;
        private NTabPage m_tabGlobal;
        private System.Windows.Forms.TableLayoutPanel m_tblGlobal;
        private System.Windows.Forms.Label m_lblType;
        private System.Windows.Forms.ImageList m_imageList;
        /// <summary>
        /// Filled and watched in BindParameters and emptied in UnbindParameters.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.AttachedPointsList m_lstAttachedPoints;
        private System.Windows.Forms.Label m_lblAttachedPoints;

        #endregion private fields
    }
}

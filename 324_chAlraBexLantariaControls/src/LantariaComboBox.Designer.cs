using System.Windows.Forms;
using System.Drawing;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
   public partial class LantariaComboBox : UserControl, IBindable
    {
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Button m_btnLock;
        private ImageList m_imageList;
        private TableLayoutPanel m_pnlMain;
        private NComboBox m_cbxMain;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaComboBox));
            this.m_btnLock = new System.Windows.Forms.Button();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxMain = new Nevron.UI.WinForm.Controls.NComboBox();
            this.m_pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnLock
            // 
            this.m_btnLock.BackgroundImage = global::ch.AlraBex.Lantaria.Controls.Properties.Resources.SLock;
            this.m_btnLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_btnLock.FlatAppearance.BorderSize = 0;
            this.m_btnLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.m_btnLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.m_btnLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnLock.Location = new Point(0, 0);
            this.m_btnLock.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnLock.Name = "m_btnLock";
            this.m_btnLock.Size = new System.Drawing.Size(6, 18);
            this.m_btnLock.TabIndex = 4;
            this.m_btnLock.Visible = false;
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "Light Yellow");
            this.m_imageList.Images.SetKeyName(1, "Unlocked");
            this.m_imageList.Images.SetKeyName(2, "Minus");
            this.m_imageList.Images.SetKeyName(3, "Cross");
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.ColumnCount = 2;
            this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_pnlMain.Controls.Add(this.m_btnLock, 0, 0);
            this.m_pnlMain.Controls.Add(this.m_cbxMain, 1, 0);
            this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlMain.Location = new System.Drawing.Point(0, 0);
            this.m_pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.RowCount = 1;
            this.m_pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_pnlMain.Size = new System.Drawing.Size(150, 18);
            this.m_pnlMain.TabIndex = 1;
            // 
            // m_cbxMain
            // 
            this.m_cbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxMain.ListProperties.ColumnOnLeft = false;
            this.m_cbxMain.Location = new System.Drawing.Point(6, 0);
            this.m_cbxMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_cbxMain.Name = "m_cbxMain";
            this.m_cbxMain.Size = new System.Drawing.Size(144, 18);
            this.m_cbxMain.TabIndex = 5;
            // 
            // LantariaComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.Name = "LantariaComboBox";
            this.Size = new System.Drawing.Size(150, 18);
            this.m_pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}

/*
 * Shows a bindable value as the text of an inner label and keeps the value itself in Tag, with an
 * optional lock marker at the right edge. Setting Value through the public property or through the
 * IBindable interface stores the object in Tag and its ToString in the label. The label's
 * TextChanged is routed to OnTextChanged, which raises ValueChanged carrying Tag. A three-column
 * table holds the label in column 0 and the lock button in column 2, and FieldReadOnly resizes
 * that last column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.Properties;

namespace ch.AlraBex.Lantaria.Controls
{
   [System.ComponentModel.ToolboxItem(true)]
   public class LantariaLabel : UserControl, IBindable
   {
      #region Private Members

      private bool m_fieldReadOnly;

      private System.ComponentModel.IContainer components;
      private ImageList m_imageList;
      private Button m_btnLock;
      private TableLayoutPanel m_pnlMain;
      private Label m_lblMain;

      #endregion

      #region Public Properties

      public event BindableValueChangedHandler ValueChanged;

      public object Value
      {
         get { return Tag; }
         set
         {
            if (value != null)
            {
               // Tag is assigned before the label text because changing the text raises
               // ValueChanged at once, and the event reads Tag.
               Tag = value;
               m_lblMain.Text = value.ToString();
               return;
            }
            Tag = null;
            m_lblMain.Text = string.Empty;
         }
      }

      public string MainText
      {
         get { return m_lblMain.Text; }
         // Changes only the shown text and leaves Tag as it was, so the resulting ValueChanged
         // carries the old value.
         set { m_lblMain.Text = value; }
      }

      /// <summary>
      /// Gets or sets a value indicating if the lock marker is shown.
      /// </summary>
      public bool FieldReadOnly
      {
         get { return m_fieldReadOnly; }
         set
         {
            m_fieldReadOnly = value;
            if (m_fieldReadOnly)
            {
               m_btnLock.Visible = true;
               // The fixed 6-pixel width matches the lock button's 6x18 size set in
               // InitializeComponent.
               m_pnlMain.ColumnStyles[2].SizeType = SizeType.Absolute;
               m_pnlMain.ColumnStyles[2].Width = 6f;
               return;
            }
            m_btnLock.Visible = false;
            m_pnlMain.ColumnStyles[2].SizeType = SizeType.AutoSize;
         }
      }

      #endregion

      #region Constructors

      public LantariaLabel()
      {
         InitializeComponent();
         // Forwards inner label text changes to this control's OnTextChanged so bindings see them.
         m_lblMain.TextChanged += OnMainLabelTextChanged;
      }

      #endregion

      #region IBindable Members

      object IBindable.Value
      {
         set
         {
            if (value != null)
            {
               Tag = value;
               m_lblMain.Text = value.ToString();
               return;
            }
            Tag = null;
            m_lblMain.Text = string.Empty;
         }
      }

      void IBindable.OnUnbind()
      {
         Tag = null;
         m_lblMain.Text = string.Empty;
      }

      public void NotifyType(Type type)
      {
      }

      #endregion

      #region Protected Methods

      protected override void OnTextChanged(EventArgs e)
      {
         if (ValueChanged != null)
         {
            ValueChanged(this, new BindableValueChangedArgs(Tag));
         }
      }

      #endregion

      private void OnMainLabelTextChanged(object sender, EventArgs e)
      {
         OnTextChanged(e);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaLabel));
         this.m_imageList = new System.Windows.Forms.ImageList(this.components);
         this.m_btnLock = new System.Windows.Forms.Button();
         this.m_pnlMain = new System.Windows.Forms.TableLayoutPanel();
         this.m_lblMain = new System.Windows.Forms.Label();
         this.m_pnlMain.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_imageList
         // 
         this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
         this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
         this.m_imageList.Images.SetKeyName(0, "image0");
         this.m_imageList.Images.SetKeyName(1, "image1");
         this.m_imageList.Images.SetKeyName(2, "image2");
         this.m_imageList.Images.SetKeyName(3, "image3");
         // 
         // m_btnLock
         // 
         this.m_btnLock.BackgroundImage = Properties.Resources.SLock;
         this.m_btnLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
         this.m_btnLock.FlatAppearance.BorderSize = 0;
         this.m_btnLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
         this.m_btnLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
         this.m_btnLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.m_btnLock.Location = new System.Drawing.Point(94, 0);
         this.m_btnLock.Margin = new System.Windows.Forms.Padding(0);
         this.m_btnLock.Name = "m_btnLock";
         this.m_btnLock.Size = new System.Drawing.Size(6, 18);
         this.m_btnLock.TabIndex = 4;
         this.m_btnLock.Visible = false;
         // 
         // m_pnlMain
         // 
         this.m_pnlMain.ColumnCount = 3;
         this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
         this.m_pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.m_pnlMain.Controls.Add(this.m_btnLock, 2, 0);
         this.m_pnlMain.Controls.Add(this.m_lblMain, 0, 0);
         this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_pnlMain.Location = new System.Drawing.Point(0, 0);
         this.m_pnlMain.Margin = new System.Windows.Forms.Padding(0);
         this.m_pnlMain.Name = "m_pnlMain";
         this.m_pnlMain.RowCount = 1;
         this.m_pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_pnlMain.Size = new System.Drawing.Size(100, 18);
         this.m_pnlMain.TabIndex = 1;
         // 
         // m_lblMain
         // 
         this.m_lblMain.AutoSize = true;
         this.m_lblMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_lblMain.Location = new System.Drawing.Point(0, 0);
         this.m_lblMain.Margin = new System.Windows.Forms.Padding(0);
         this.m_lblMain.Name = "m_lblMain";
         this.m_lblMain.Size = new System.Drawing.Size(92, 18);
         this.m_lblMain.TabIndex = 5;
         this.m_lblMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // LantariaLabel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_pnlMain);
         this.Name = "LantariaLabel";
         this.Size = new System.Drawing.Size(100, 18);
         this.m_pnlMain.ResumeLayout(false);
         this.m_pnlMain.PerformLayout();
         this.ResumeLayout(false);
      }
   }
}

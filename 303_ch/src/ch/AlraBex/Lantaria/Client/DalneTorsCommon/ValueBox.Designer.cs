using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using static StringTable;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
	public class ValueBox : UserControl
	{
	
	
	#region Windows Form Designer generated code
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Nevron.UI.WinForm.Controls.NGroupBox m_group;
		private TableLayoutPanel m_table;
		private Label m_lblValue;
		private Label m_lblRectifier;
		private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbValue;
		private Nevron.UI.WinForm.Controls.NComboBox m_cmbRectifier;
		private Nevron.UI.WinForm.Controls.NCheckBox m_cbValueEditable;
		private Nevron.UI.WinForm.Controls.NCheckBox m_cbRectifierEditable;
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.m_group = new Nevron.UI.WinForm.Controls.NGroupBox();
			this.m_table = new TableLayoutPanel();
			this.m_lblValue = new Label();
			this.m_lblRectifier = new Label();
			this.m_pvbValue = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
			this.m_cmbRectifier = new Nevron.UI.WinForm.Controls.NComboBox();
			this.m_cbValueEditable = new Nevron.UI.WinForm.Controls.NCheckBox();
			this.m_cbRectifierEditable = new Nevron.UI.WinForm.Controls.NCheckBox();
			this.m_group.SuspendLayout();
			this.m_table.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_group
			// 
			this.m_group.Controls.Add(this.m_table);
			this.m_group.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_group.Location = new System.Drawing.Point(0, 0);
			this.m_group.Name = Get(8603);
			this.m_group.Size = new System.Drawing.Size(354, 75);
			this.m_group.TabIndex = 1;
			this.m_group.TabStop = false;
			this.m_group.Text = Get(9488);
			// 
			// m_table
			// 
			this.m_table.ColumnCount = 3;
			this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_table.Controls.Add(this.m_lblValue, 0, 0);
			this.m_table.Controls.Add(this.m_lblRectifier, 0, 1);
			this.m_table.Controls.Add(this.m_pvbValue, 1, 0);
			this.m_table.Controls.Add(this.m_cmbRectifier, 1, 1);
			this.m_table.Controls.Add(this.m_cbValueEditable, 2, 0);
			this.m_table.Controls.Add(this.m_cbRectifierEditable, 2, 1);
			this.m_table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_table.Location = new System.Drawing.Point(3, 16);
			this.m_table.Name = Get(9433);
			this.m_table.RowCount = 3;
			this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_table.Size = new System.Drawing.Size(348, 56);
			this.m_table.TabIndex = 0;
			// 
			// m_lblValue
			// 
			this.m_lblValue.AutoSize = true;
			this.m_lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblValue.Location = new System.Drawing.Point(3, 0);
			this.m_lblValue.Name = Get(9350);
			this.m_lblValue.Size = new System.Drawing.Size(49, 26);
			this.m_lblValue.TabIndex = 0;
			this.m_lblValue.Text = Get(11218);
			this.m_lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblRectifier
			// 
			this.m_lblRectifier.AutoSize = true;
			this.m_lblRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblRectifier.Location = new System.Drawing.Point(3, 26);
			this.m_lblRectifier.Name = Get(11009);
			this.m_lblRectifier.Size = new System.Drawing.Size(49, 26);
			this.m_lblRectifier.TabIndex = 1;
			this.m_lblRectifier.Text = Get(11026);
			this.m_lblRectifier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_pvbValue
			// 
			this.m_pvbValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pvbValue.Location = new System.Drawing.Point(57, 3);
			this.m_pvbValue.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_pvbValue.Name = Get(10991);
			this.m_pvbValue.PhysicalQuantity = null;
			this.m_pvbValue.ReadOnly = false;
			this.m_pvbValue.Size = new System.Drawing.Size(267, 22);
			this.m_pvbValue.TabIndex = 2;
			// 
			// m_cmbRectifier
			// 
			this.m_cmbRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cmbRectifier.Location = new System.Drawing.Point(58, 29);
			this.m_cmbRectifier.Name = Get(10980);
			this.m_cmbRectifier.Size = new System.Drawing.Size(266, 20);
			this.m_cmbRectifier.ListProperties.Sorted = true;
			this.m_cmbRectifier.TabIndex = 3;
			this.m_cmbRectifier.Text = Get(10917);
			// 
			// m_cbValueEditable
			// 
			this.m_cbValueEditable.AutoSize = true;
			this.m_cbValueEditable.ButtonProperties.BorderOffset = 2;
			this.m_cbValueEditable.Location = new System.Drawing.Point(330, 3);
			this.m_cbValueEditable.Name = Get(11531);
			this.m_cbValueEditable.Size = new System.Drawing.Size(15, 14);
			this.m_cbValueEditable.TabIndex = 4;
			this.m_cbValueEditable.CheckedChanged += new System.EventHandler(this.OnValueEditableCheckedChanged);
			// 
			// m_cbRectifierEditable
			// 
			this.m_cbRectifierEditable.AutoSize = true;
			this.m_cbRectifierEditable.ButtonProperties.BorderOffset = 2;
			this.m_cbRectifierEditable.Location = new System.Drawing.Point(330, 29);
			this.m_cbRectifierEditable.Name = Get(11430);
			this.m_cbRectifierEditable.Size = new System.Drawing.Size(15, 14);
			this.m_cbRectifierEditable.TabIndex = 5;
			this.m_cbRectifierEditable.CheckedChanged += new System.EventHandler(this.OnRectifierEditableCheckedChanged);
			// 
			// ValueBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.m_group);
			this.Name = Get(12500);
			this.Size = new System.Drawing.Size(354, 75);
			this.m_group.ResumeLayout(false);
			this.m_table.ResumeLayout(false);
			this.m_table.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new value box.
		/// </summary>
		public ValueBox()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Get or set the PhysicalValue
		/// </summary>
		public PhysicalValue PhysicalValue
		{
			get
			{
				return m_pvbValue.Value;
			}
			set
			{
				m_pvbValue.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the Value shall be editable
		/// </summary>
		/// <value><b>true</b> if the PhysicalValue shall be editable, otherwise <b>false</b></value>
		public bool ValueEditable
		{
			get
			{
				return m_cbValueEditable.CheckState == System.Windows.Forms.CheckState.Checked;
			}
			set
			{
				m_cbValueEditable.CheckState = value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Get or set the Rectifier.
		/// </summary>
		public Rectifier Rectifier
		{
			get
			{
				Nevron.UI.WinForm.Controls.NListBoxItem item = m_cmbRectifier.SelectedItem as Nevron.UI.WinForm.Controls.NListBoxItem;
				return item == null ? null : (Rectifier)item.Tag;
			}
			set
			{
				object selected = value;
				foreach (object item in m_cmbRectifier.Items)
				{
					Nevron.UI.WinForm.Controls.NListBoxItem listItem = item as Nevron.UI.WinForm.Controls.NListBoxItem;
					if (listItem != null && Equals(listItem.Tag, value))
					{
						selected = listItem;
						break;
					}
				}
				m_cmbRectifier.SelectedItem = selected;
			}
		}

		/// <summary>
		/// Gets or sets whether the Rectifier shall be editable
		/// </summary>
		/// <value><b>true</b> if the Rectifier shall be editable, otherwise <b>false</b></value>
		public bool RectifierEditable
		{
			get
			{
				return m_cbRectifierEditable.CheckState == System.Windows.Forms.CheckState.Checked;
			}
			set
			{
				m_cbRectifierEditable.CheckState = value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Gets or sets the ValueBox's group title.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get
			{
				return m_group.Text;
			}
			set
			{
				m_group.Text = value;
			}
		}

		/// <summary>
		/// Get or set whether the Rectifier is readonly or not
		/// </summary>
		public bool RectifierReadOnly
		{
			get
			{
				return !m_cmbRectifier.Enabled;
			}
			set
			{
				m_cmbRectifier.Enabled = !value;
			}
		}

		/// <summary>
		/// Get or set whether check boxes for editing the Value and the Rectifier are displayed or not
		/// </summary>
		public bool UseCheckBoxes
		{
			get
			{
				return m_cbValueEditable.Visible & m_cbRectifierEditable.Visible;
			}
			set
			{
				m_cbValueEditable.CheckState = CheckState.Checked;
				m_cbRectifierEditable.CheckState = CheckState.Checked;
				m_cbValueEditable.Visible = value;
				m_cbRectifierEditable.Visible = value;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Initialize the value box.
		/// </summary>
		/// <param name="quantity">The quantity to use.</param>
		/// <param name="compatibleRectifiers">The rectifiers that are compatible with the quantity</param>
		public void Initialize(PhysicalQuantity quantity, IEnumerable<Rectifier> compatibleRectifiers)
		{
			m_pvbValue.PhysicalQuantity = quantity;

			m_cmbRectifier.Items.Clear();
			if (null != compatibleRectifiers)
			{
				foreach (Rectifier rectifier in compatibleRectifiers)
				{
					m_cmbRectifier.Items.Add(new Nevron.UI.WinForm.Controls.NListBoxItem() { Text = rectifier.ToString(), Tag = rectifier });
				}
				
				if (m_cmbRectifier.Items.Count > 0)
				{
					m_cmbRectifier.SelectedIndex = 0;
				}
			}
		}

		#endregion

		#region Events

		private void OnValueEditableCheckedChanged(object sender, System.EventArgs e)
		{
			m_pvbValue.Enabled = m_cbValueEditable.CheckState == System.Windows.Forms.CheckState.Checked;
		}

		private void OnRectifierEditableCheckedChanged(object sender, System.EventArgs e)
		{
			m_cmbRectifier.Enabled = m_cbRectifierEditable.CheckState == System.Windows.Forms.CheckState.Checked;
		}

		#endregion

	}
}

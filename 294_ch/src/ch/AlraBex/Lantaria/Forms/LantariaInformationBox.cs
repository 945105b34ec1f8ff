/*
 * Shows one line of text centred in a fixed tool window with no control box, so it has no close
 * button. Title and Label are setters only. The label sits in the middle row of a three-row table
 * whose outer rows each take 50 percent, which keeps it vertically centred. On load, when an owner
 * is set and StartPosition is CenterParent, the form computes its own location from the owner's
 * bounds.
 */
namespace ch.AlraBex.Lantaria.Forms
{
	#region Using

	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using DevExpress.Utils;
	using DevExpress.XtraEditors;

	using ch.AlraBex.Lantaria.Configuration;

	#endregion

	#region LantariaInformationBox

	/// <summary>
	/// This class represents a modal information box.
	/// </summary>
	public class LantariaInformationBox : DevExpress.XtraEditors.XtraForm
	{
		#region Fields

		private IContainer			components;
		private LabelControl		m_labelControl;
		private TableLayoutPanel	m_tableLayoutPanel;
		
		#endregion
		#region Properties
		
		public string Title
		{
			// Write-only: maps straight onto the window caption.
			set
			{
				Text = value;
			}
		}

		public string Label
		{
			set
			{
				// Alignment is reapplied on every assignment, so the text stays centred whatever
				// appearance was set before.
				m_labelControl.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
				m_labelControl.Appearance.TextOptions.VAlignment = VertAlignment.Center;
				m_labelControl.Text = value;
			}
		}
		
		#endregion
		#region Construction

		public LantariaInformationBox()
		{
			InitializeComponent();
		}

		#endregion
		#region Event Handlers
		
		private void OnFormLoad(object sender, System.EventArgs e)
		{
			// center the form relative to the parent (copmuted with the form's size)
			if (Owner != null && StartPosition == FormStartPosition.CenterParent)
			{
				// Example: owner Left 100, Width 800, form Width 406 gives X = 100 + 394 / 2 =
				// 297. Integer division truncates odd remainders.
				Point p = new Point(
					Owner.Left + ( Owner.Width - Width ) / 2,
					Owner.Top + ( Owner.Height - Height ) / 2 );
				Location = p;
			}
		}
		
		#endregion
		#region Windows Forms Designer generated code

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
		private void InitializeComponent()
		{
            this.m_labelControl = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelControl
            // 
            this.m_labelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_labelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControl.Location = new System.Drawing.Point(3, 43);
            this.m_labelControl.Name = "m_labelControl";
            this.m_labelControl.Size = new System.Drawing.Size(380, 13);
            this.m_labelControl.TabIndex = 0;
            this.m_labelControl.Text = "m_labelControl";
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 1;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControl, 0, 1);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 3;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(386, 99);
            this.m_tableLayoutPanel.TabIndex = 1;
            // 
            // LantariaInformationBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 119);
            this.ControlBox = false;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LantariaInformationBox";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LantariaInformationBox";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}

	#endregion
}

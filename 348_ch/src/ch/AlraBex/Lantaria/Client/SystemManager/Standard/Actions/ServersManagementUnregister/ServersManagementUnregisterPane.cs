#pragma warning disable CS1591

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementUnregister
{
	internal class ServersManagementUnregisterPane : WizardContentPaneBaseOld
	{
		private readonly Forms.Terminal.ServerInstanceUnregistererAccessor m_action;
		#region Constructors

		public ServersManagementUnregisterPane(string shortDescription, string longDescription, Forms.Terminal.ServerInstanceUnregistererAccessor action) : base(shortDescription, longDescription)
		{
			this.InitializeComponent();
			this.m_action = action;
			PopulateServerInstances();
		}

		#endregion

		#region IWizardContentPane Members

		#region Overrides of WizardContentPaneBase

		/// <summary>
		/// This method is called to determine if specific pane allows finishing.
		/// </summary>
		/// <returns><b>true</b> if specific pane allows finishing, <b>false</b> otherwise.</returns>
		/// <remarks>
		/// This method allows the wizard pane to specify whether or not the wizard is allowed to finish at the time of the call.
		/// </remarks>
		public override bool AllowFinish()
		{
			return !string.IsNullOrEmpty(this.m_txtServerChoice.SelectedItem as string);
		}

		#endregion

		#endregion

		#region Private Members

		private void PopulateServerInstances()
		{
			string[] availableServersNames = this.m_action.GetServersInstancesNames();
			this.m_txtServerChoice.Items.AddRange(availableServersNames);
		}

		private void OnServerChoiceSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty((string)this.m_txtServerChoice.SelectedItem))
			{
				this.m_action.ServerName = (string)this.m_txtServerChoice.SelectedItem;
				if (this.WizardDialog != null)
				{
					this.WizardDialog.IsFinishButtonEnabled = true;
				}
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			Application.Idle += this.OnApplicationIdle;
		}

		private void OnApplicationIdle(object sender, EventArgs e)
		{
			Application.Idle -= this.OnApplicationIdle;

			if (this.m_txtServerChoice.Items.Count > 0)
			{
				this.m_txtServerChoice.SelectedIndex = 0;
			}
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			this.m_tblMainLayout = new System.Windows.Forms.TableLayoutPanel();
			this.m_grbServerChoice = new Nevron.UI.WinForm.Controls.NGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblServerChoice = new System.Windows.Forms.Label();
			this.m_txtServerChoice = new Nevron.UI.WinForm.Controls.NComboBox();
			this.m_tblMainLayout.SuspendLayout();
			this.m_grbServerChoice.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			//
			// m_tblMainLayout
			//
			this.m_tblMainLayout.AutoSize = true;
			this.m_tblMainLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tblMainLayout.ColumnCount = 1;
			this.m_tblMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblMainLayout.Controls.Add(this.m_grbServerChoice, 0, 0);
			this.m_tblMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tblMainLayout.Location = new System.Drawing.Point(0, 0);
			this.m_tblMainLayout.Name = "m_tblMainLayout";
			this.m_tblMainLayout.RowCount = 2;
			this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
			this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblMainLayout.Size = new System.Drawing.Size(542, 303);
			this.m_tblMainLayout.TabIndex = 0;
			//
			// grbServerChoice
			//
			this.m_grbServerChoice.AutoSize = true;
			this.m_grbServerChoice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_grbServerChoice.Controls.Add(this.tableLayoutPanel1);
			this.m_grbServerChoice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grbServerChoice.Location = new System.Drawing.Point(3, 3);
			this.m_grbServerChoice.Name = "m_grbServerChoice";
			this.m_grbServerChoice.Size = new System.Drawing.Size(536, 47);
			this.m_grbServerChoice.TabIndex = 0;
			this.m_grbServerChoice.TabStop = false;
			this.m_grbServerChoice.Text = "Server";
			//
			// tableLayoutPanel1
			//
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.m_lblServerChoice, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_txtServerChoice, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 28);
			this.tableLayoutPanel1.TabIndex = 0;
			//
			// lblServerChoice
			//
			this.m_lblServerChoice.AutoSize = true;
			this.m_lblServerChoice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblServerChoice.Location = new System.Drawing.Point(3, 0);
			this.m_lblServerChoice.Name = "m_lblServerChoice";
			this.m_lblServerChoice.Size = new System.Drawing.Size(41, 28);
			this.m_lblServerChoice.TabIndex = 0;
			this.m_lblServerChoice.Text = "Name:";
			this.m_lblServerChoice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// txtServerChoice
			//
			this.m_txtServerChoice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtServerChoice.Location = new System.Drawing.Point(50, 3);
			this.m_txtServerChoice.Name = "m_txtServerChoice";
			this.m_txtServerChoice.Size = new System.Drawing.Size(235, 22);
			this.m_txtServerChoice.TabIndex = 1;
			this.m_txtServerChoice.Text = "nComboBox1";
			// Delegates declarations
			this.m_txtServerChoice.SelectedIndexChanged += this.OnServerChoiceSelectedIndexChanged;
			//
			// ServersManagementUnregisterPane
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tblMainLayout);
			this.Name = "ServersManagementUnregisterPane";
			// Delegates declarations
			this.Load += this.OnLoad;
			this.m_tblMainLayout.ResumeLayout(false);
			this.m_tblMainLayout.PerformLayout();
			this.m_grbServerChoice.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel m_tblMainLayout;
		private Nevron.UI.WinForm.Controls.NGroupBox m_grbServerChoice;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label m_lblServerChoice;
		private NComboBox m_txtServerChoice;
	}
}
namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementUnregister
{

	/// <summary>
	///   Класс ресурсів із підтримкою специфічних параметрів мови для пошуку локалізованих рядків тощо.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class ServersManagementUnregisterResources
	{

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal ServersManagementUnregisterResources()
		{
		}

		/// <summary>
		///    Повертає закешований екземпляр ResourceManager, що використовується цим класом.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager(EmbeddedStrings.Get(11773), typeof(ServersManagementUnregisterResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Перевизначає властивість CurrentUICulture поточного потоку для
		///   всіх підстановок ресурсів за допомогою цього класу ресурсів суворого типу.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get => resourceCulture;

			set => resourceCulture = value;
		}

		internal static Bitmap DescriptorIcon
		{
			get
			{
				object obj = ResourceManager.GetObject(EmbeddedStrings.Get(11583), resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static string DescriptorText => ResourceManager.GetString(EmbeddedStrings.Get(14111), resourceCulture);

		internal static string LongDescription => ResourceManager.GetString(EmbeddedStrings.Get(14062), resourceCulture);

		internal static string ServerManagementServiceErrorMsg => ResourceManager.GetString(EmbeddedStrings.Get(14078), resourceCulture);

		internal static string ServerUnregistrationErrorTitle => ResourceManager.GetString(EmbeddedStrings.Get(14046), resourceCulture);

		internal static string ServerUnregistrationRemoteErrorMsg => ResourceManager.GetString(EmbeddedStrings.Get(14001), resourceCulture);

		internal static string ServerUnregistrationSuccessMsg => ResourceManager.GetString(EmbeddedStrings.Get(16260), resourceCulture);

		internal static string ServerUnregistrationSuccessTitle => ResourceManager.GetString(EmbeddedStrings.Get(463), resourceCulture);

		internal static string ShortDescription => ResourceManager.GetString(EmbeddedStrings.Get(367), resourceCulture);

		internal static string WizardDialogText => ResourceManager.GetString(EmbeddedStrings.Get(1290), resourceCulture);
	}
}

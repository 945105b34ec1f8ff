using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xtran;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xtran;

public class LogicalFunctionsControl : DevExpress.XtraEditors.XtraUserControl
{
    private const int ROW_HEIGHT = 20;

    private XtranModuleDocumentController m_moduleController;

    private DmsXtranModule m_module;

    private System.ComponentModel.IContainer components = null;

    private readonly System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Configuration.Dms.DmsLogicalFunction, ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl> m_controlByLogicalFunction = new System.Collections.Generic.Dictionary<DmsLogicalFunction, LogicalFunctionControl>();

    private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;

    private DevExpress.XtraEditors.LabelControl m_lblBasic;

    private DevExpress.XtraEditors.LabelControl m_lblAdvanced;

    private DevExpress.XtraEditors.LabelControl m_lblNoBasicLogicalFunction;

    private DevExpress.XtraEditors.LabelControl m_lblNoAdvancedLogicalFunction;

    private ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl m_lfctlBasicLogicalFunction1;

    private ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl m_lfctlBasicLogicalFunction2;

    private ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl m_lfctlBasicLogicalFunction3;

    private ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl m_lfctlBasicLogicalFunction4;

    private ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl m_lfctlAdvancedLogicalFunction2;

    private ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl m_lfctlAdvancedLogicalFunction1;

    public int CalculatedHeight { get; private set; }

    public ch.AlraBex.Lantaria.Client.Scope.Dms.XtranModuleDocumentController ModuleController
	{
		get
		{
			return m_moduleController;
		}
		set
		{
			if (m_moduleController != null)
			{
				m_moduleController.LogicalFunctionStatusChanged -= OnLogicalFunctionStatusChanged;
			}

			m_moduleController = value;

			base.Enabled = m_moduleController != null && m_moduleController.DataInterface != null && m_moduleController.DataInterface.IsStatesSupported;

			if (m_moduleController != null)
			{
				m_moduleController.LogicalFunctionStatusChanged += OnLogicalFunctionStatusChanged;
			}
		}
	}

    public ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranModule Module
	{
		get
		{
			return m_module;
		}
		set
		{
			m_module = value;

			m_controlByLogicalFunction.Clear();

			if (m_module != null)
			{
				var neededHeight = Margin.Bottom + Margin.Top + m_tlpMainLayout.Margin.Bottom + m_tlpMainLayout.Margin.Top + 40;

				var basicLogicalFunctions = m_module.LogicalFunctions.OfType<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranBasicLogicalFunction>().Where(lf => lf.IsActive);

				if (basicLogicalFunctions.Count() == 0)
				{
					m_lblNoBasicLogicalFunction.Visible = true;
					neededHeight += ROW_HEIGHT;
				}
				else
				{
					m_lblNoBasicLogicalFunction.Visible = false;
				}

				neededHeight += 24 * basicLogicalFunctions.Count();

				m_lfctlBasicLogicalFunction1.LogicalFunction = null;
				m_lfctlBasicLogicalFunction2.LogicalFunction = null;
				m_lfctlBasicLogicalFunction3.LogicalFunction = null;
				m_lfctlBasicLogicalFunction4.LogicalFunction = null;

				foreach (var lf in basicLogicalFunctions)
				{
					ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl lfctlTarget;

                    switch (lf.FunctionId)
					{	
						case 0:
						{
							lfctlTarget = m_lfctlBasicLogicalFunction1;
						}
						break;

						case 1:
						{
							lfctlTarget = m_lfctlBasicLogicalFunction2;
						}
						break;

						case 2:
						{
							lfctlTarget = m_lfctlBasicLogicalFunction3;
						}
						break;

						case 3:
						{
							lfctlTarget = m_lfctlBasicLogicalFunction4;
						}
						break;

						default:
						{
							continue;	
						}
					}

					lfctlTarget.LogicalFunction = lf;
					m_controlByLogicalFunction.Add(lf, lfctlTarget);
				}

				var advancedLogicalFunctions = m_module.LogicalFunctions.OfType<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranAdvancedLogicalFunction>().Where(lf => lf.IsActive);

				if (advancedLogicalFunctions.Count() == 0)
				{
					m_lblNoAdvancedLogicalFunction.Visible = true;
					neededHeight += ROW_HEIGHT;
				}
				else
				{
					m_lblNoAdvancedLogicalFunction.Visible = false;
				}

				neededHeight += 24 * advancedLogicalFunctions.Count();

				m_lfctlAdvancedLogicalFunction1.LogicalFunction = null;
				m_lfctlAdvancedLogicalFunction2.LogicalFunction = null;

				foreach (var lf in advancedLogicalFunctions)
				{
					ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl lfctlTarget;

                    switch (lf.FunctionId)
					{
						case 4:
						{
							lfctlTarget = m_lfctlAdvancedLogicalFunction1;
						}
						break;

						case 5:
						{
							lfctlTarget = m_lfctlAdvancedLogicalFunction2;
						}
						break;

						default:
						{
							continue;
						}
					}

					lfctlTarget.LogicalFunction = lf;
					m_controlByLogicalFunction.Add(lf, lfctlTarget);
				}

				CalculatedHeight = neededHeight;
			}
		}
	}

    public LogicalFunctionsControl()
	{
		InitializeComponent();
	}

    protected override void Dispose(bool disposing)
	{
		m_controlByLogicalFunction.Clear();

		if (m_moduleController != null)
		{
			m_moduleController.LogicalFunctionStatusChanged -= OnLogicalFunctionStatusChanged;
		}

		if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
	}

    private void OnLogicalFunctionStatusChanged(ch.AlraBex.Lantaria.Client.Scope.IDocumentController sender, LogicalFunctionStateChangeEventArgs args)
	{
		if (m_controlByLogicalFunction.TryGetValue(args.LogicalFunction, out var lfctlTarget))
		{
			this.BeginInvokeInMainThread(delegate
			{
				lfctlTarget.Active = args.Active;
			});
		}
	}

    private void InitializeComponent()
	{
		m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
		m_lfctlAdvancedLogicalFunction2 = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl();
		m_lfctlAdvancedLogicalFunction1 = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl();
		m_lfctlBasicLogicalFunction4 = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl();
		m_lfctlBasicLogicalFunction3 = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl();
		m_lblBasic = new DevExpress.XtraEditors.LabelControl();
		m_lfctlBasicLogicalFunction1 = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl();
		m_lfctlBasicLogicalFunction2 = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.LogicalFunctionControl();
		m_lblNoBasicLogicalFunction = new DevExpress.XtraEditors.LabelControl();
		m_lblAdvanced = new DevExpress.XtraEditors.LabelControl();
		m_lblNoAdvancedLogicalFunction = new DevExpress.XtraEditors.LabelControl();
		m_tlpMainLayout.SuspendLayout();
		SuspendLayout();
		m_tlpMainLayout.BackColor = System.Drawing.Color.Transparent;
		m_tlpMainLayout.ColumnCount = 1;
		m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		m_tlpMainLayout.Controls.Add(m_lfctlAdvancedLogicalFunction2, 0, 8);
		m_tlpMainLayout.Controls.Add(m_lfctlAdvancedLogicalFunction1, 0, 7);
		m_tlpMainLayout.Controls.Add(m_lfctlBasicLogicalFunction4, 0, 4);
		m_tlpMainLayout.Controls.Add(m_lfctlBasicLogicalFunction3, 0, 3);
		m_tlpMainLayout.Controls.Add(m_lblBasic, 0, 0);
		m_tlpMainLayout.Controls.Add(m_lfctlBasicLogicalFunction1, 0, 1);
		m_tlpMainLayout.Controls.Add(m_lfctlBasicLogicalFunction2, 0, 2);
		m_tlpMainLayout.Controls.Add(m_lblNoBasicLogicalFunction, 0, 5);
		m_tlpMainLayout.Controls.Add(m_lblAdvanced, 0, 6);
		m_tlpMainLayout.Controls.Add(m_lblNoAdvancedLogicalFunction, 0, 9);
		m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpMainLayout.Location = new System.Drawing.Point(0, 0);
		m_tlpMainLayout.Name = "m_tlpMainLayout";
		m_tlpMainLayout.RowCount = 11;
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		m_tlpMainLayout.Size = new System.Drawing.Size(232, 224);
		m_tlpMainLayout.TabIndex = 0;
		m_lfctlAdvancedLogicalFunction2.Active = false;
		m_lfctlAdvancedLogicalFunction2.Appearance.BackColor = System.Drawing.Color.Transparent;
		m_lfctlAdvancedLogicalFunction2.Appearance.Options.UseBackColor = true;
		m_lfctlAdvancedLogicalFunction2.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lfctlAdvancedLogicalFunction2.Location = new System.Drawing.Point(0, 159);
		m_lfctlAdvancedLogicalFunction2.LogicalFunction = null;
		m_lfctlAdvancedLogicalFunction2.Margin = new System.Windows.Forms.Padding(0);
		m_lfctlAdvancedLogicalFunction2.MaximumSize = new System.Drawing.Size(0, 20);
		m_lfctlAdvancedLogicalFunction2.MinimumSize = new System.Drawing.Size(0, 20);
		m_lfctlAdvancedLogicalFunction2.Name = "m_lfctlAdvancedLogicalFunction2";
		m_lfctlAdvancedLogicalFunction2.Size = new System.Drawing.Size(232, 24);
		m_lfctlAdvancedLogicalFunction2.TabIndex = 21;
		m_lfctlAdvancedLogicalFunction1.Active = false;
		m_lfctlAdvancedLogicalFunction1.Appearance.BackColor = System.Drawing.Color.Transparent;
		m_lfctlAdvancedLogicalFunction1.Appearance.Options.UseBackColor = true;
		m_lfctlAdvancedLogicalFunction1.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lfctlAdvancedLogicalFunction1.Location = new System.Drawing.Point(0, 139);
		m_lfctlAdvancedLogicalFunction1.LogicalFunction = null;
		m_lfctlAdvancedLogicalFunction1.Margin = new System.Windows.Forms.Padding(0);
		m_lfctlAdvancedLogicalFunction1.MaximumSize = new System.Drawing.Size(0, 20);
		m_lfctlAdvancedLogicalFunction1.MinimumSize = new System.Drawing.Size(0, 20);
		m_lfctlAdvancedLogicalFunction1.Name = "m_lfctlAdvancedLogicalFunction1";
		m_lfctlAdvancedLogicalFunction1.Size = new System.Drawing.Size(232, 24);
		m_lfctlAdvancedLogicalFunction1.TabIndex = 20;
		m_lfctlBasicLogicalFunction4.Active = false;
		m_lfctlBasicLogicalFunction4.Appearance.BackColor = System.Drawing.Color.Transparent;
		m_lfctlBasicLogicalFunction4.Appearance.Options.UseBackColor = true;
		m_lfctlBasicLogicalFunction4.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lfctlBasicLogicalFunction4.Location = new System.Drawing.Point(0, 80);
		m_lfctlBasicLogicalFunction4.LogicalFunction = null;
		m_lfctlBasicLogicalFunction4.Margin = new System.Windows.Forms.Padding(0);
		m_lfctlBasicLogicalFunction4.MaximumSize = new System.Drawing.Size(0, 20);
		m_lfctlBasicLogicalFunction4.MinimumSize = new System.Drawing.Size(0, 20);
		m_lfctlBasicLogicalFunction4.Name = "m_lfctlBasicLogicalFunction4";
		m_lfctlBasicLogicalFunction4.Size = new System.Drawing.Size(232, 24);
		m_lfctlBasicLogicalFunction4.TabIndex = 19;
		m_lfctlBasicLogicalFunction3.Active = false;
		m_lfctlBasicLogicalFunction3.Appearance.BackColor = System.Drawing.Color.Transparent;
		m_lfctlBasicLogicalFunction3.Appearance.Options.UseBackColor = true;
		m_lfctlBasicLogicalFunction3.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lfctlBasicLogicalFunction3.Location = new System.Drawing.Point(0, 60);
		m_lfctlBasicLogicalFunction3.LogicalFunction = null;
		m_lfctlBasicLogicalFunction3.Margin = new System.Windows.Forms.Padding(0);
		m_lfctlBasicLogicalFunction3.MaximumSize = new System.Drawing.Size(0, 20);
		m_lfctlBasicLogicalFunction3.MinimumSize = new System.Drawing.Size(0, 20);
		m_lfctlBasicLogicalFunction3.Name = "m_lfctlBasicLogicalFunction3";
		m_lfctlBasicLogicalFunction3.Size = new System.Drawing.Size(232, 24);
		m_lfctlBasicLogicalFunction3.TabIndex = 18;
		m_lblBasic.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblBasic.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
		m_lblBasic.Location = new System.Drawing.Point(3, 3);
		m_lblBasic.Name = "m_lblBasic";
		m_lblBasic.Size = new System.Drawing.Size(29, 13);
		m_lblBasic.TabIndex = 0;
		m_lblBasic.Text = "Basic";
		m_lfctlBasicLogicalFunction1.Active = false;
		m_lfctlBasicLogicalFunction1.Appearance.BackColor = System.Drawing.Color.Transparent;
		m_lfctlBasicLogicalFunction1.Appearance.Options.UseBackColor = true;
		m_lfctlBasicLogicalFunction1.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lfctlBasicLogicalFunction1.Location = new System.Drawing.Point(0, 20);
		m_lfctlBasicLogicalFunction1.LogicalFunction = null;
		m_lfctlBasicLogicalFunction1.Margin = new System.Windows.Forms.Padding(0);
		m_lfctlBasicLogicalFunction1.MaximumSize = new System.Drawing.Size(0, 20);
		m_lfctlBasicLogicalFunction1.MinimumSize = new System.Drawing.Size(0, 20);
		m_lfctlBasicLogicalFunction1.Name = "m_lfctlBasicLogicalFunction1";
		m_lfctlBasicLogicalFunction1.Size = new System.Drawing.Size(232, 28);
		m_lfctlBasicLogicalFunction1.TabIndex = 16;
		m_lfctlBasicLogicalFunction2.Active = false;
		m_lfctlBasicLogicalFunction2.Appearance.BackColor = System.Drawing.Color.Transparent;
		m_lfctlBasicLogicalFunction2.Appearance.Options.UseBackColor = true;
		m_lfctlBasicLogicalFunction2.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lfctlBasicLogicalFunction2.Location = new System.Drawing.Point(0, 40);
		m_lfctlBasicLogicalFunction2.LogicalFunction = null;
		m_lfctlBasicLogicalFunction2.Margin = new System.Windows.Forms.Padding(0);
		m_lfctlBasicLogicalFunction2.MaximumSize = new System.Drawing.Size(0, 20);
		m_lfctlBasicLogicalFunction2.MinimumSize = new System.Drawing.Size(0, 20);
		m_lfctlBasicLogicalFunction2.Name = "m_lfctlBasicLogicalFunction2";
		m_lfctlBasicLogicalFunction2.Size = new System.Drawing.Size(232, 28);
		m_lfctlBasicLogicalFunction2.TabIndex = 17;
		m_lblNoBasicLogicalFunction.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblNoBasicLogicalFunction.Location = new System.Drawing.Point(3, 103);
		m_lblNoBasicLogicalFunction.Name = "m_lblNoBasicLogicalFunction";
		m_lblNoBasicLogicalFunction.Size = new System.Drawing.Size(119, 13);
		m_lblNoBasicLogicalFunction.TabIndex = 14;
		m_lblNoBasicLogicalFunction.Text = "No basic logical function";
		m_lblAdvanced.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblAdvanced.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
		m_lblAdvanced.Location = new System.Drawing.Point(3, 122);
		m_lblAdvanced.Name = "m_lblAdvanced";
		m_lblAdvanced.Size = new System.Drawing.Size(56, 13);
		m_lblAdvanced.TabIndex = 1;
		m_lblAdvanced.Text = "Advanced";
		m_lblNoAdvancedLogicalFunction.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_lblNoAdvancedLogicalFunction.Location = new System.Drawing.Point(3, 182);
		m_lblNoAdvancedLogicalFunction.Name = "m_lblNoAdvancedLogicalFunction";
		m_lblNoAdvancedLogicalFunction.Size = new System.Drawing.Size(143, 13);
		m_lblNoAdvancedLogicalFunction.TabIndex = 15;
		m_lblNoAdvancedLogicalFunction.Text = "No advanced logical function";
		base.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
		base.Appearance.Options.UseBackColor = true;
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		base.Controls.Add(m_tlpMainLayout);
		base.Name = "LogicalFunctionsControl";
		base.Size = new System.Drawing.Size(232, 224);
		m_tlpMainLayout.ResumeLayout(false);
		m_tlpMainLayout.PerformLayout();
		ResumeLayout(false);
	}
}

/*
 * Shows a module's active logical functions as rows in two fixed groups, basic and advanced, each
 * with a preset number of row controls. Setting Module fills those rows by function id, records
 * which row shows which function in a shared map, and computes CalculatedHeight for the host.
 * Setting ModuleController subscribes to its status-change event, and each change is looked up in
 * that map and posted to the row's Active flag. Dispose clears the map and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xmsi
{
	public class LogicalFunctionsControl : DevExpress.XtraEditors.XtraUserControl
	{
		private const int ROW_HEIGHT = 20;

		public LogicalFunctionsControl()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only recomputed when Module is set to a non-null module; setting null leaves the
		/// previous value in place.
		/// </summary>
		public int CalculatedHeight { get; private set; }

		public XmsiModuleDocumentController ModuleController
		{
			get
			{
				return m_moduleController;
			}
			set
			{
				// The old controller is unsubscribed before being replaced, so it no longer calls
				// into this control after a swap.
				if (m_moduleController != null)
				{
					m_moduleController.LogicalFunctionStatusChanged -= OnLogicalFunctionStatusChanged;
				}
				m_moduleController = value;
				// The control is enabled only when a controller exists, it has a DataInterface,
				// and that interface reports state support.
				this.Enabled = (m_moduleController != null 
					&& m_moduleController.DataInterface != null 
					&& m_moduleController.DataInterface.IsStatesSupported);
				if (m_moduleController != null)
				{
					m_moduleController.LogicalFunctionStatusChanged += OnLogicalFunctionStatusChanged;
				}
			}
		}

		public DmsXmsiModule Module
		{
			get
			{
				return m_module;
			}
			set
			{
				m_module = value;
				// The map is cleared even when value is null, so status events for the previous
				// module's functions find no row and are ignored.
				m_controlByLogicalFunction.Clear();

				if (m_module != null)
				{
					// Example: with 3 active basic and no active advanced functions, the height is
					// the margins plus 40, plus 3 × 24 for the basic rows, plus ROW_HEIGHT (20)
					// for the visible "no advanced" label, which is the margins plus 132.
					var height = this.Margin.Bottom + this.Margin.Top + m_tlpMainLayout.Margin.Bottom + m_tlpMainLayout.Margin.Top + 40;
					var activeBasicLogicalFunctions = m_module.LogicalFunctions.OfType<DmsXmsiBasicLogicalFunction>().Where(lf => lf.IsActive);
					if (activeBasicLogicalFunctions.Count() == 0)
					{
						m_lblNoBasicLogicalFunction.Visible = true;
						height += ROW_HEIGHT;
					}
					else
					{
						m_lblNoBasicLogicalFunction.Visible = false;
					}
					height += 24 * activeBasicLogicalFunctions.Count();

					// All eight basic rows are cleared first, so a row not reassigned below does
					// not keep a function from an earlier module.
					m_lfctlBasicLogicalFunction1.LogicalFunction = null;
					m_lfctlBasicLogicalFunction2.LogicalFunction = null;
					m_lfctlBasicLogicalFunction3.LogicalFunction = null;
					m_lfctlBasicLogicalFunction4.LogicalFunction = null;
					m_lfctlBasicLogicalFunction5.LogicalFunction = null;
					m_lfctlBasicLogicalFunction6.LogicalFunction = null;
					m_lfctlBasicLogicalFunction7.LogicalFunction = null;
					m_lfctlBasicLogicalFunction8.LogicalFunction = null;
					foreach (var bLF in activeBasicLogicalFunctions)
					{
						LogicalFunctionControl lfCtl;
						// FunctionId 0 to 7 selects basic rows 1 to 8; any other id is skipped and
						// never enters the map, so it gets no status updates. Dictionary.Add
						// throws if the same function object appears twice.
						switch (bLF.FunctionId)
						{
							case 0:
								lfCtl = m_lfctlBasicLogicalFunction1;
								break;
							case 1:
								lfCtl = m_lfctlBasicLogicalFunction2;
								break;
							case 2:
								lfCtl = m_lfctlBasicLogicalFunction3;
								break;
							case 3:
								lfCtl = m_lfctlBasicLogicalFunction4;
								break;
							case 4:
								lfCtl = m_lfctlBasicLogicalFunction5;
								break;
							case 5:
								lfCtl = m_lfctlBasicLogicalFunction6;
								break;
							case 6:
								lfCtl = m_lfctlBasicLogicalFunction7;
								break;
							case 7:
								lfCtl = m_lfctlBasicLogicalFunction8;
								break;
							default:
								continue;
						}
						lfCtl.LogicalFunction = bLF;
						m_controlByLogicalFunction.Add(bLF, lfCtl);
					}

					var activeAdvancedLogicalFunctions = m_module.LogicalFunctions.OfType<DmsXmsiAdvancedLogicalFunction>().Where(lf => lf.IsActive);
					if (activeAdvancedLogicalFunctions.Count() == 0)
					{
						m_lblNoAdvancedLogicalFunction.Visible = true;
						height += ROW_HEIGHT;
					}
					else
					{
						m_lblNoAdvancedLogicalFunction.Visible = false;
					}
					height += 24 * activeAdvancedLogicalFunctions.Count();

					m_lfctlAdvancedLogicalFunction1.LogicalFunction = null;
					m_lfctlAdvancedLogicalFunction2.LogicalFunction = null;
					m_lfctlAdvancedLogicalFunction3.LogicalFunction = null;
					m_lfctlAdvancedLogicalFunction4.LogicalFunction = null;
					foreach (var aLF in activeAdvancedLogicalFunctions)
					{
						LogicalFunctionControl lfCtl;
						// Advanced functions use ids 8 to 11 for rows 1 to 4; other ids are
						// skipped as in the basic loop.
						switch (aLF.FunctionId)
						{
							case 8:
								lfCtl = m_lfctlAdvancedLogicalFunction1;
								break;
							case 9:
								lfCtl = m_lfctlAdvancedLogicalFunction2;
								break;
							case 10:
								lfCtl = m_lfctlAdvancedLogicalFunction3;
								break;
							case 11:
								lfCtl = m_lfctlAdvancedLogicalFunction4;
								break;
							default:
								continue;
						}
						lfCtl.LogicalFunction = aLF;
						m_controlByLogicalFunction.Add(aLF, lfCtl);
					}

					CalculatedHeight = height;
				}
			}
		}

		/// <summary>
		/// Events for functions with no row, whether inactive, out of id range or raised before
		/// Module was set, are dropped. The Active change is posted through BeginInvokeInMainThread
		/// rather than set directly in the handler.
		/// </summary>
		void OnLogicalFunctionStatusChanged(IDocumentController sender, LogicalFunctionStateChangeEventArgs args)
		{
			LogicalFunctionControl ctl;
			if (m_controlByLogicalFunction.TryGetValue(args.LogicalFunction, out ctl))
			{
				this.BeginInvokeInMainThread(() => ctl.Active = args.Active);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The handler is detached here as well, so a controller that outlives this control no
			// longer calls into it.
			m_controlByLogicalFunction.Clear();
			if (m_moduleController != null)
			{
				m_moduleController.LogicalFunctionStatusChanged -= OnLogicalFunctionStatusChanged;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
			this.m_lfctlAdvancedLogicalFunction4 = new LogicalFunctionControl();
			this.m_lfctlAdvancedLogicalFunction3 = new LogicalFunctionControl();
			this.m_lfctlBasicLogicalFunction8 = new LogicalFunctionControl();
			this.m_lfctlBasicLogicalFunction7 = new LogicalFunctionControl();
			this.m_lfctlBasicLogicalFunction6 = new LogicalFunctionControl();
			this.m_lfctlBasicLogicalFunction5 = new LogicalFunctionControl();
			this.m_lfctlAdvancedLogicalFunction2 = new LogicalFunctionControl();
			this.m_lfctlAdvancedLogicalFunction1 = new LogicalFunctionControl();
			this.m_lfctlBasicLogicalFunction4 = new LogicalFunctionControl();
			this.m_lfctlBasicLogicalFunction3 = new LogicalFunctionControl();
			this.m_lblBasic = new DevExpress.XtraEditors.LabelControl();
			this.m_lfctlBasicLogicalFunction1 = new LogicalFunctionControl();
			this.m_lfctlBasicLogicalFunction2 = new LogicalFunctionControl();
			this.m_lblNoBasicLogicalFunction = new DevExpress.XtraEditors.LabelControl();
			this.m_lblAdvanced = new DevExpress.XtraEditors.LabelControl();
			this.m_lblNoAdvancedLogicalFunction = new DevExpress.XtraEditors.LabelControl();
			this.m_tlpMainLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tlpMainLayout
			// 
			this.m_tlpMainLayout.ColumnCount = 1;
			this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlAdvancedLogicalFunction4, 0, 14);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlAdvancedLogicalFunction3, 0, 13);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlBasicLogicalFunction8, 0, 8);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlBasicLogicalFunction7, 0, 7);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlBasicLogicalFunction6, 0, 6);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlBasicLogicalFunction5, 0, 5);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlAdvancedLogicalFunction2, 0, 12);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlAdvancedLogicalFunction1, 0, 11);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlBasicLogicalFunction4, 0, 4);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlBasicLogicalFunction3, 0, 3);
			this.m_tlpMainLayout.Controls.Add(this.m_lblBasic, 0, 0);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlBasicLogicalFunction1, 0, 1);
			this.m_tlpMainLayout.Controls.Add(this.m_lfctlBasicLogicalFunction2, 0, 2);
			this.m_tlpMainLayout.Controls.Add(this.m_lblNoBasicLogicalFunction, 0, 9);
			this.m_tlpMainLayout.Controls.Add(this.m_lblAdvanced, 0, 10);
			this.m_tlpMainLayout.Controls.Add(this.m_lblNoAdvancedLogicalFunction, 0, 15);
			this.m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpMainLayout.Location = new System.Drawing.Point(0, 0);
			this.m_tlpMainLayout.Name = "m_tlpMainLayout";
			this.m_tlpMainLayout.RowCount = 17;
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, ROW_HEIGHT));
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, ROW_HEIGHT));
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMainLayout.Size = new System.Drawing.Size(254, 360);
			this.m_tlpMainLayout.TabIndex = 0;
			// 
			// m_lfctlAdvancedLogicalFunction4
			// 
			this.m_lfctlAdvancedLogicalFunction4.Active = false;
			this.m_lfctlAdvancedLogicalFunction4.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlAdvancedLogicalFunction4.Appearance.Options.UseBackColor = true;
			this.m_lfctlAdvancedLogicalFunction4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlAdvancedLogicalFunction4.Location = new System.Drawing.Point(0, 279);
			this.m_lfctlAdvancedLogicalFunction4.LogicalFunction = null;
			this.m_lfctlAdvancedLogicalFunction4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlAdvancedLogicalFunction4.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction4.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction4.Name = "m_lfctlAdvancedLogicalFunction4";
			this.m_lfctlAdvancedLogicalFunction4.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction4.TabIndex = 27;
			// 
			// m_lfctlAdvancedLogicalFunction3
			// 
			this.m_lfctlAdvancedLogicalFunction3.Active = false;
			this.m_lfctlAdvancedLogicalFunction3.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlAdvancedLogicalFunction3.Appearance.Options.UseBackColor = true;
			this.m_lfctlAdvancedLogicalFunction3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlAdvancedLogicalFunction3.Location = new System.Drawing.Point(0, 259);
			this.m_lfctlAdvancedLogicalFunction3.LogicalFunction = null;
			this.m_lfctlAdvancedLogicalFunction3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlAdvancedLogicalFunction3.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction3.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction3.Name = "m_lfctlAdvancedLogicalFunction3";
			this.m_lfctlAdvancedLogicalFunction3.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction3.TabIndex = 26;
			// 
			// m_lfctlBasicLogicalFunction8
			// 
			this.m_lfctlBasicLogicalFunction8.Active = false;
			this.m_lfctlBasicLogicalFunction8.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlBasicLogicalFunction8.Appearance.Options.UseBackColor = true;
			this.m_lfctlBasicLogicalFunction8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlBasicLogicalFunction8.Location = new System.Drawing.Point(0, 160);
			this.m_lfctlBasicLogicalFunction8.LogicalFunction = null;
			this.m_lfctlBasicLogicalFunction8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlBasicLogicalFunction8.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction8.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction8.Name = "m_lfctlBasicLogicalFunction8";
			this.m_lfctlBasicLogicalFunction8.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction8.TabIndex = 25;
			// 
			// m_lfctlBasicLogicalFunction7
			// 
			this.m_lfctlBasicLogicalFunction7.Active = false;
			this.m_lfctlBasicLogicalFunction7.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlBasicLogicalFunction7.Appearance.Options.UseBackColor = true;
			this.m_lfctlBasicLogicalFunction7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlBasicLogicalFunction7.Location = new System.Drawing.Point(0, 140);
			this.m_lfctlBasicLogicalFunction7.LogicalFunction = null;
			this.m_lfctlBasicLogicalFunction7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlBasicLogicalFunction7.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction7.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction7.Name = "m_lfctlBasicLogicalFunction7";
			this.m_lfctlBasicLogicalFunction7.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction7.TabIndex = 24;
			// 
			// m_lfctlBasicLogicalFunction6
			// 
			this.m_lfctlBasicLogicalFunction6.Active = false;
			this.m_lfctlBasicLogicalFunction6.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlBasicLogicalFunction6.Appearance.Options.UseBackColor = true;
			this.m_lfctlBasicLogicalFunction6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlBasicLogicalFunction6.Location = new System.Drawing.Point(0, 120);
			this.m_lfctlBasicLogicalFunction6.LogicalFunction = null;
			this.m_lfctlBasicLogicalFunction6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlBasicLogicalFunction6.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction6.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction6.Name = "m_lfctlBasicLogicalFunction6";
			this.m_lfctlBasicLogicalFunction6.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction6.TabIndex = 23;
			// 
			// m_lfctlBasicLogicalFunction5
			// 
			this.m_lfctlBasicLogicalFunction5.Active = false;
			this.m_lfctlBasicLogicalFunction5.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlBasicLogicalFunction5.Appearance.Options.UseBackColor = true;
			this.m_lfctlBasicLogicalFunction5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlBasicLogicalFunction5.Location = new System.Drawing.Point(0, 100);
			this.m_lfctlBasicLogicalFunction5.LogicalFunction = null;
			this.m_lfctlBasicLogicalFunction5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlBasicLogicalFunction5.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction5.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction5.Name = "m_lfctlBasicLogicalFunction5";
			this.m_lfctlBasicLogicalFunction5.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction5.TabIndex = 22;
			// 
			// m_lfctlAdvancedLogicalFunction2
			// 
			this.m_lfctlAdvancedLogicalFunction2.Active = false;
			this.m_lfctlAdvancedLogicalFunction2.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlAdvancedLogicalFunction2.Appearance.Options.UseBackColor = true;
			this.m_lfctlAdvancedLogicalFunction2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlAdvancedLogicalFunction2.Location = new System.Drawing.Point(0, 239);
			this.m_lfctlAdvancedLogicalFunction2.LogicalFunction = null;
			this.m_lfctlAdvancedLogicalFunction2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlAdvancedLogicalFunction2.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction2.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction2.Name = "m_lfctlAdvancedLogicalFunction2";
			this.m_lfctlAdvancedLogicalFunction2.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction2.TabIndex = 21;
			// 
			// m_lfctlAdvancedLogicalFunction1
			// 
			this.m_lfctlAdvancedLogicalFunction1.Active = false;
			this.m_lfctlAdvancedLogicalFunction1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlAdvancedLogicalFunction1.Appearance.Options.UseBackColor = true;
			this.m_lfctlAdvancedLogicalFunction1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlAdvancedLogicalFunction1.Location = new System.Drawing.Point(0, 219);
			this.m_lfctlAdvancedLogicalFunction1.LogicalFunction = null;
			this.m_lfctlAdvancedLogicalFunction1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlAdvancedLogicalFunction1.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction1.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction1.Name = "m_lfctlAdvancedLogicalFunction1";
			this.m_lfctlAdvancedLogicalFunction1.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlAdvancedLogicalFunction1.TabIndex = 20;
			// 
			// m_lfctlBasicLogicalFunction4
			// 
			this.m_lfctlBasicLogicalFunction4.Active = false;
			this.m_lfctlBasicLogicalFunction4.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlBasicLogicalFunction4.Appearance.Options.UseBackColor = true;
			this.m_lfctlBasicLogicalFunction4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlBasicLogicalFunction4.Location = new System.Drawing.Point(0, 80);
			this.m_lfctlBasicLogicalFunction4.LogicalFunction = null;
			this.m_lfctlBasicLogicalFunction4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlBasicLogicalFunction4.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction4.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction4.Name = "m_lfctlBasicLogicalFunction4";
			this.m_lfctlBasicLogicalFunction4.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction4.TabIndex = 19;
			// 
			// m_lfctlBasicLogicalFunction3
			// 
			this.m_lfctlBasicLogicalFunction3.Active = false;
			this.m_lfctlBasicLogicalFunction3.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlBasicLogicalFunction3.Appearance.Options.UseBackColor = true;
			this.m_lfctlBasicLogicalFunction3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlBasicLogicalFunction3.Location = new System.Drawing.Point(0, 60);
			this.m_lfctlBasicLogicalFunction3.LogicalFunction = null;
			this.m_lfctlBasicLogicalFunction3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlBasicLogicalFunction3.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction3.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction3.Name = "m_lfctlBasicLogicalFunction3";
			this.m_lfctlBasicLogicalFunction3.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction3.TabIndex = 18;
			// 
			// m_lblBasic
			// 
			this.m_lblBasic.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_lblBasic.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.m_lblBasic.Location = new System.Drawing.Point(3, 3);
			this.m_lblBasic.Name = "m_lblBasic";
			this.m_lblBasic.Size = new System.Drawing.Size(29, 13);
			this.m_lblBasic.TabIndex = 0;
			this.m_lblBasic.Text = "Basic";
			// 
			// m_lfctlBasicLogicalFunction1
			// 
			this.m_lfctlBasicLogicalFunction1.Active = false;
			this.m_lfctlBasicLogicalFunction1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlBasicLogicalFunction1.Appearance.Options.UseBackColor = true;
			this.m_lfctlBasicLogicalFunction1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlBasicLogicalFunction1.Location = new System.Drawing.Point(0, 20);
			this.m_lfctlBasicLogicalFunction1.LogicalFunction = null;
			this.m_lfctlBasicLogicalFunction1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlBasicLogicalFunction1.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction1.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction1.Name = "m_lfctlBasicLogicalFunction1";
			this.m_lfctlBasicLogicalFunction1.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction1.TabIndex = 16;
			// 
			// m_lfctlBasicLogicalFunction2
			// 
			this.m_lfctlBasicLogicalFunction2.Active = false;
			this.m_lfctlBasicLogicalFunction2.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.m_lfctlBasicLogicalFunction2.Appearance.Options.UseBackColor = true;
			this.m_lfctlBasicLogicalFunction2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lfctlBasicLogicalFunction2.Location = new System.Drawing.Point(0, 40);
			this.m_lfctlBasicLogicalFunction2.LogicalFunction = null;
			this.m_lfctlBasicLogicalFunction2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.m_lfctlBasicLogicalFunction2.MaximumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction2.MinimumSize = new System.Drawing.Size(0, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction2.Name = "m_lfctlBasicLogicalFunction2";
			this.m_lfctlBasicLogicalFunction2.Size = new System.Drawing.Size(254, ROW_HEIGHT);
			this.m_lfctlBasicLogicalFunction2.TabIndex = 17;
			// 
			// m_lblNoBasicLogicalFunction
			// 
			this.m_lblNoBasicLogicalFunction.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_lblNoBasicLogicalFunction.Location = new System.Drawing.Point(3, 183);
			this.m_lblNoBasicLogicalFunction.Name = "m_lblNoBasicLogicalFunction";
			this.m_lblNoBasicLogicalFunction.Size = new System.Drawing.Size(119, 13);
			this.m_lblNoBasicLogicalFunction.TabIndex = 14;
			this.m_lblNoBasicLogicalFunction.Text = "(no basic logical function)";
			// 
			// m_lblAdvanced
			// 
			this.m_lblAdvanced.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_lblAdvanced.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.m_lblAdvanced.Location = new System.Drawing.Point(3, 202);
			this.m_lblAdvanced.Name = "m_lblAdvanced";
			this.m_lblAdvanced.Size = new System.Drawing.Size(56, 13);
			this.m_lblAdvanced.TabIndex = 1;
			this.m_lblAdvanced.Text = "Advanced";
			// 
			// m_lblNoAdvancedLogicalFunction
			// 
			this.m_lblNoAdvancedLogicalFunction.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_lblNoAdvancedLogicalFunction.Location = new System.Drawing.Point(3, 302);
			this.m_lblNoAdvancedLogicalFunction.Name = "m_lblNoAdvancedLogicalFunction";
			this.m_lblNoAdvancedLogicalFunction.Size = new System.Drawing.Size(143, 13);
			this.m_lblNoAdvancedLogicalFunction.TabIndex = 15;
			this.m_lblNoAdvancedLogicalFunction.Text = "(no advanced logical function)";
			// 
			// LogicalFunctionsControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tlpMainLayout);
			this.Name = "LogicalFunctionsControl";
			this.Size = new System.Drawing.Size(254, 360);
			this.m_tlpMainLayout.ResumeLayout(false);
			this.m_tlpMainLayout.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private XmsiModuleDocumentController m_moduleController;
		private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
		private DevExpress.XtraEditors.LabelControl m_lblBasic;
		private DevExpress.XtraEditors.LabelControl m_lblAdvanced;
		private DevExpress.XtraEditors.LabelControl m_lblNoBasicLogicalFunction;
		private DevExpress.XtraEditors.LabelControl m_lblNoAdvancedLogicalFunction;
		private LogicalFunctionControl m_lfctlBasicLogicalFunction1;
		private LogicalFunctionControl m_lfctlBasicLogicalFunction2;
		private LogicalFunctionControl m_lfctlBasicLogicalFunction3;
		private LogicalFunctionControl m_lfctlBasicLogicalFunction4;
		private LogicalFunctionControl m_lfctlAdvancedLogicalFunction2;
		private LogicalFunctionControl m_lfctlAdvancedLogicalFunction1;
		private LogicalFunctionControl m_lfctlBasicLogicalFunction8;
		private LogicalFunctionControl m_lfctlBasicLogicalFunction7;
		private LogicalFunctionControl m_lfctlBasicLogicalFunction6;
		private LogicalFunctionControl m_lfctlBasicLogicalFunction5;
		private LogicalFunctionControl m_lfctlAdvancedLogicalFunction4;
		private LogicalFunctionControl m_lfctlAdvancedLogicalFunction3;
		private DmsXmsiModule m_module;
		/// <summary>
		/// Maps each shown function object to its row; filled only by the Module setter and read by
		/// the status handler.
		/// </summary>
		private readonly Dictionary<DmsLogicalFunction, LogicalFunctionControl> m_controlByLogicalFunction = new Dictionary<DmsLogicalFunction, LogicalFunctionControl>();

		#endregion
	}
}

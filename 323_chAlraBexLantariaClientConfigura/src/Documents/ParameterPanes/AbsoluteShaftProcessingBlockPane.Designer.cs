using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
	public class AbsoluteShaftProcessingBlockPane : Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel m_tblMain;
		private System.Windows.Forms.TableLayoutPanel m_tblTop;
		private Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
		private System.Windows.Forms.Label m_lblState;
		private Lantaria.Controls.LantariaTextBox m_txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel m_tblChannelSetup;
		private Client.Configurator.Xmc.Controls.XmcDynamicChannelSetup m_spAbsoluteChannelSetup;
		private Client.Configurator.Xmc.Controls.XmcDynamicChannelSetup m_spRelativeChannelSetup;
		private System.Windows.Forms.Label m_lblDescription;
		private Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
		private System.Windows.Forms.TableLayoutPanel m_tblDescription;
		private Lantaria.Controls.LantariaRichTextBox m_txtDescription;
		private System.Windows.Forms.TableLayoutPanel m_tblIntegrationSetup;
		private System.Windows.Forms.GroupBox m_gbAbsoluteIntegrationSetup;
		private System.Windows.Forms.GroupBox m_gbRelativeIntegrationSetup;
		private System.Windows.Forms.TableLayoutPanel m_tblAbsoluteChannelIntegration;
		private System.Windows.Forms.TableLayoutPanel m_tblRelativeChannelIntegration;
		private Lantaria.Controls.LantariaComboBox m_cbxAbsoluteChannelPhysicalQuantity;
		private Lantaria.Controls.LantariaComboBox m_cbxRelativeChannelPhysicalQuantity;
		private System.Windows.Forms.Label m_lblAbsolutePhysicalQuantity;
		private System.Windows.Forms.Label m_lblAbsoluteIntegrationCount;
		private System.Windows.Forms.Label m_lblRelativePhysicalQuantity;
		private System.Windows.Forms.Label m_lblRelativeIntegrationCount;
		private Lantaria.Controls.LantariaComboBox m_cbxRelativeChannelIntegrationCount;
		private Lantaria.Controls.LantariaComboBox m_cbxAbsoluteChannelIntegrationCount;
		private Lantaria.Controls.BindingWatcher m_relativeChannelIntegrationCountWatcher;
		private Lantaria.Controls.BindingWatcher m_absoluteChannelIntegrationCountWatcher;
		private System.Windows.Forms.Label m_lblStaticDataCardBuffer;
		private Client.Configurator.Xmc.Controls.XmcCardBufferSetup m_staticDataBufferSetup;
		private System.Windows.Forms.Label m_lblDynamicDataCardBuffer;
		private Client.Configurator.Xmc.Controls.XmcCardBufferSetup m_dynamicDataBufferSetup;
		private Lantaria.Controls.BindingWatcher m_firstStaticDataBufferLengthWatcher;
		private Lantaria.Controls.BindingWatcher m_secondStaticDataBufferLengthWatcher;
		private Lantaria.Controls.LantariaEnablableTextBox m_txtBlockId;
		private System.Windows.Forms.Label m_lblId;

		/// <summary>
		/// Initializes a new instance of the <see cref="AbsoluteShaftProcessingBlockPane" /> class.
		/// </summary>
		public AbsoluteShaftProcessingBlockPane()
		{
			this.InitializeComponent();

			this.m_spAbsoluteChannelSetup.IsIntegrationCountVisible = false;
			this.m_spRelativeChannelSetup.IsIntegrationCountVisible = false;

			this.m_staticDataBufferSetup.Initialize(2);
			this.m_staticDataBufferSetup.SetRowUpdateRate(0, TimeSpan.FromMilliseconds(100));
			this.m_staticDataBufferSetup.SetRowUpdateRate(1, TimeSpan.FromSeconds(1));
			this.m_staticDataBufferSetup.SetRowText(0, Client.Configurator.Xmc.Properties.Resources.XmcBuffer_Static_100ms_BufferLength);
			this.m_staticDataBufferSetup.SetRowText(1, Client.Configurator.Xmc.Properties.Resources.XmcBuffer_1s_BufferLength);
			this.m_staticDataBufferSetup.MaximumAvailable = 1140;
		}

		protected override void BindParameters()
		{
			Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock processingBlock = GetObject<Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock>();

			PopulateCbxIntegrationCount(this.m_cbxRelativeChannelIntegrationCount);
			PopulateCbxIntegrationCount(this.m_cbxAbsoluteChannelIntegrationCount);
			this.UpdateRelativeChannelPhysicalQuantities();
			this.UpdateAbsoluteChannelPhysicalQuantities();

			IEnumerable<Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock> dualShaftProcessingBlocks =
				processingBlock.Card.GetProcessingBlocks<Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock>();

			this.m_spRelativeChannelSetup.PopulateProcessingBlocks(dualShaftProcessingBlocks);
			this.m_spAbsoluteChannelSetup.PopulateProcessingBlocks(dualShaftProcessingBlocks);
			this.m_spRelativeChannelSetup.Bind(processingBlock, nameof(this.m_spRelativeChannelSetup));
			this.m_spAbsoluteChannelSetup.Bind(processingBlock, nameof(this.m_spAbsoluteChannelSetup));

			this.InitializeDynamicDataBufferSetup(processingBlock);

			Lantaria.Controls.Binding.Binder.Bind(processingBlock, nameof(processingBlock.RelativeChannelIntegrationCount), this.m_relativeChannelIntegrationCountWatcher);
			Lantaria.Controls.Binding.Binder.Bind(processingBlock, nameof(processingBlock.AbsoluteChannelIntegrationCount), this.m_absoluteChannelIntegrationCountWatcher);

			this.m_spRelativeChannelSetup.SelectedProcessingBlockChanged += this.OnSelectedRelativeChannelChanged;
			this.m_spAbsoluteChannelSetup.SelectedProcessingBlockChanged += this.OnSelectedAbsoluteChannelChanged;

			Lantaria.Controls.Binding.Binder.Bind(processingBlock, $"{nameof(processingBlock.Card)}.{nameof(Lantaria.Configuration.Xmc.XmcCard.StaticData100MsBufferLength)}", this.m_staticDataBufferSetup.RowsBindables[0]);
			Lantaria.Controls.Binding.Binder.Bind(processingBlock, $"{nameof(processingBlock.Card)}.{nameof(Lantaria.Configuration.Xmc.XmcCard.StaticData1SBufferLength)}", this.m_staticDataBufferSetup.RowsBindables[1]);

			Lantaria.Controls.Binding.Binder.Bind(processingBlock, nameof(processingBlock.DynamicData100MsBufferLength), this.m_dynamicDataBufferSetup.RowsBindables[0]);
			Lantaria.Controls.Binding.Binder.Bind(processingBlock, nameof(processingBlock.DynamicData1SBufferLength), this.m_dynamicDataBufferSetup.RowsBindables[1]);
			Lantaria.Controls.Binding.Binder.Bind(processingBlock, nameof(processingBlock.DynamicData10SBufferLength), this.m_dynamicDataBufferSetup.RowsBindables[2]);

			Lantaria.Controls.Binding.Binder.Bind(processingBlock, $"{nameof(processingBlock.Card)}.{nameof(Lantaria.Configuration.Xmc.XmcCard.StaticData100MsBufferLength)}", this.m_firstStaticDataBufferLengthWatcher, true);
			Lantaria.Controls.Binding.Binder.Bind(processingBlock, $"{nameof(processingBlock.Card)}.{nameof(Lantaria.Configuration.Xmc.XmcCard.StaticData1SBufferLength)}", this.m_secondStaticDataBufferLengthWatcher, true);

			base.BindParameters();

			Lantaria.Controls.Binding.Binder.Bind(processingBlock, nameof(processingBlock.UseAutoUserId), this.m_txtBlockId.EnabledBindableObj);
			Lantaria.Controls.Binding.Binder.Bind(processingBlock, nameof(processingBlock.AutoUserId), this.m_txtBlockId.DisabledTextBindableObj, true);
			Lantaria.Controls.Binding.Binder.Bind(processingBlock, nameof(processingBlock.CustomUserId), this.m_txtBlockId.EnabledTextBindableObj);
		}

		protected override void UnbindParameters()
		{
			base.UnbindParameters();

			Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock processingBlock = GetObject<Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock>();

			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, nameof(processingBlock.UseAutoUserId), this.m_txtBlockId.EnabledBindableObj);
			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, nameof(processingBlock.AutoUserId), this.m_txtBlockId.DisabledTextBindableObj);
			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, nameof(processingBlock.CustomUserId), this.m_txtBlockId.EnabledTextBindableObj);

			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, $"{nameof(processingBlock.Card)}.{nameof(Lantaria.Configuration.Xmc.XmcCard.StaticData1SBufferLength)}", this.m_secondStaticDataBufferLengthWatcher);
			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, $"{nameof(processingBlock.Card)}.{nameof(Lantaria.Configuration.Xmc.XmcCard.StaticData100MsBufferLength)}", this.m_firstStaticDataBufferLengthWatcher);

			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, nameof(processingBlock.DynamicData10SBufferLength), this.m_dynamicDataBufferSetup.RowsBindables[2]);
			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, nameof(processingBlock.DynamicData1SBufferLength), this.m_dynamicDataBufferSetup.RowsBindables[1]);
			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, nameof(processingBlock.DynamicData100MsBufferLength), this.m_dynamicDataBufferSetup.RowsBindables[0]);

			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, $"{nameof(processingBlock.Card)}.{nameof(Lantaria.Configuration.Xmc.XmcCard.StaticData1SBufferLength)}", this.m_staticDataBufferSetup.RowsBindables[1]);
			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, $"{nameof(processingBlock.Card)}.{nameof(Lantaria.Configuration.Xmc.XmcCard.StaticData100MsBufferLength)}", this.m_staticDataBufferSetup.RowsBindables[0]);

			this.m_spRelativeChannelSetup.Unbind(processingBlock, nameof(this.m_spRelativeChannelSetup));
			this.m_spAbsoluteChannelSetup.Unbind(processingBlock, nameof(this.m_spAbsoluteChannelSetup));

			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, nameof(processingBlock.RelativeChannelIntegrationCount), this.m_relativeChannelIntegrationCountWatcher);
			Lantaria.Controls.Binding.Binder.Unbind(processingBlock, nameof(processingBlock.AbsoluteChannelIntegrationCount), this.m_absoluteChannelIntegrationCountWatcher);

			this.m_cbxRelativeChannelIntegrationCount.ListBoxItems.Clear();
			this.m_cbxAbsoluteChannelIntegrationCount.ListBoxItems.Clear();

			this.m_spRelativeChannelSetup.SelectedProcessingBlockChanged -= this.OnSelectedRelativeChannelChanged;
			this.m_spAbsoluteChannelSetup.SelectedProcessingBlockChanged -= this.OnSelectedAbsoluteChannelChanged;
		}

		protected override void RegisterControls()
		{
			Type pbType = typeof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock);

			base.ControlsManager.RegisterControl(this.m_txtName, nameof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock.Name), pbType, Client.Configurator.Common.ControlsManagement.BindingType.ReadWrite, new Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service });
			base.ControlsManager.RegisterControl(this.m_txtDescription, nameof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock.Description), pbType, Client.Configurator.Common.ControlsManagement.BindingType.ReadWrite, new Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service });
			base.ControlsManager.RegisterControl(this.m_edbState, nameof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock.IsDisabled), pbType, Client.Configurator.Common.ControlsManagement.BindingType.ReadWrite, new Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service, Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });
			base.ControlsManager.RegisterControl(this.m_txtBlockId, nameof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock.CustomUserId), pbType, Client.Configurator.Common.ControlsManagement.BindingType.ReadOnly, new Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service });
			
			base.ControlsManager.RegisterControl(this.m_cbxRelativeChannelIntegrationCount, nameof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock.RelativeChannelIntegrationCount), pbType, Client.Configurator.Common.ControlsManagement.BindingType.ReadWrite, new Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service });
			base.ControlsManager.RegisterControl(this.m_cbxAbsoluteChannelIntegrationCount, nameof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock.AbsoluteChannelIntegrationCount), pbType, Client.Configurator.Common.ControlsManagement.BindingType.ReadWrite, new Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service });
			base.ControlsManager.RegisterControl(this.m_cbxRelativeChannelPhysicalQuantity, nameof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock.RelativeChannelPhysicalQuantity), pbType, Client.Configurator.Common.ControlsManagement.BindingType.ReadWrite, new Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service });
			base.ControlsManager.RegisterControl(this.m_cbxAbsoluteChannelPhysicalQuantity, nameof(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock.AbsoluteChannelPhysicalQuantity), pbType, Client.Configurator.Common.ControlsManagement.BindingType.ReadWrite, new Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service });

			this.m_spRelativeChannelSetup.RegisterControls(base.ControlsManager, nameof(this.m_spRelativeChannelSetup));
			this.m_spAbsoluteChannelSetup.RegisterControls(base.ControlsManager, nameof(this.m_spAbsoluteChannelSetup));
		}

		private static void PopulateCbxIntegrationCount(Lantaria.Controls.LantariaComboBox comboBox)
		{
			comboBox.ListBoxItems.Clear();

			foreach (Client.Configurator.Xmc.Utils.XmcIntegrationCount integrationCount in Enum.GetValues(typeof(Client.Configurator.Xmc.Utils.XmcIntegrationCount)))
			{
				Nevron.UI.WinForm.Controls.NListBoxItem item = new Nevron.UI.WinForm.Controls.NListBoxItem()
				{
					Text = Client.Configurator.Xmc.Utils.XmcIntegrationCountExtension.ToLocalizedString(integrationCount),
					Tag = (int)integrationCount
				};

				comboBox.ListBoxItems.Add(item);
			}
		}

		private void InitializeDynamicDataBufferSetup(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock processingBlock)
		{
			this.m_dynamicDataBufferSetup.Initialize(3);

			this.UpdateDynamicDataBufferHighRate(processingBlock);
			this.m_dynamicDataBufferSetup.SetRowUpdateRate(1, TimeSpan.FromSeconds(1));
			this.m_dynamicDataBufferSetup.SetRowUpdateRate(2, TimeSpan.FromSeconds(10));

			this.m_dynamicDataBufferSetup.SetRowText(1, Client.Configurator.Xmc.Properties.Resources.XmcBuffer_1s_BufferLength);
			this.m_dynamicDataBufferSetup.SetRowText(2, Client.Configurator.Xmc.Properties.Resources.XmcBuffer_10s_BufferLength);

			this.m_dynamicDataBufferSetup.MaximumAvailable = 42;
		}


		private void UpdateDynamicDataBufferHighRate(Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock processingBlock)
		{
			this.m_dynamicDataBufferSetup.SetRowUpdateRate(0, processingBlock.DynamicDataHighRate);
			this.m_dynamicDataBufferSetup.SetRowText(0, String.Format(Client.Configurator.Xmc.Properties.Resources.XmcBuffer_Dynamic_HighRate_BufferLength, processingBlock.DynamicDataHighRate.TotalMilliseconds));
		}

		private void UpdateRelativeChannelPhysicalQuantities()
		{
			Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock processingBlock = GetObject<Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock>();

			if (processingBlock != null)
			{
				if (processingBlock.RelativeChannelIntegrationCount == 0)
				{
					this.m_cbxRelativeChannelPhysicalQuantity.ListBoxItems.Clear();
					PhysicalQuantity physicalQuantity = processingBlock.RelativeProcessingBlock?.InputChannel?.SensitivityPhysicalQuantity;

					if (physicalQuantity != null)
					{
						this.m_cbxRelativeChannelPhysicalQuantity.AddPhysicalQuantity(physicalQuantity);
						processingBlock.RelativeChannelPhysicalQuantity = physicalQuantity;
						Lantaria.Controls.Binding.Binder.Pulse(processingBlock, nameof(processingBlock.RelativeFrequencyDomainUnitsGroup));
					}
					return;
				}

				PhysicalQuantity currentPhysicalQuantity = processingBlock.RelativeChannelPhysicalQuantity;

				this.m_cbxRelativeChannelPhysicalQuantity.PopulatePhysicalQuantities(processingBlock.RelativeFrequencyDomainUnitsGroup, false);

				if (currentPhysicalQuantity != null)
				{
					this.m_cbxRelativeChannelPhysicalQuantity.SelectedValue = currentPhysicalQuantity;
					return;
				}

				if (this.m_cbxRelativeChannelPhysicalQuantity.ListBoxItems.Count > 0)
				{
					this.m_cbxRelativeChannelPhysicalQuantity.SelectedIndex = 0;
				}
			}
		}

		private void UpdateAbsoluteChannelPhysicalQuantities()
		{
			Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock processingBlock = GetObject<Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock>();
			if (processingBlock != null)
			{
				if (processingBlock.AbsoluteChannelIntegrationCount == 0)
				{
					this.m_cbxAbsoluteChannelPhysicalQuantity.ListBoxItems.Clear();
					PhysicalQuantity physicalQuantity = processingBlock.AbsoluteProcessingBlock?.InputChannel?.SensitivityPhysicalQuantity;

					if (physicalQuantity != null)
					{
						this.m_cbxAbsoluteChannelPhysicalQuantity.AddPhysicalQuantity(physicalQuantity);
						processingBlock.AbsoluteChannelPhysicalQuantity = physicalQuantity;
						Lantaria.Controls.Binding.Binder.Pulse(processingBlock, nameof(processingBlock.AbsoluteFrequencyDomainUnitsGroup));
					}
					return;
				}

				PhysicalQuantity currentPhysicalQuantity = processingBlock.AbsoluteChannelPhysicalQuantity;

				this.m_cbxAbsoluteChannelPhysicalQuantity.PopulatePhysicalQuantities(processingBlock.AbsoluteFrequencyDomainUnitsGroup, false);

				if (currentPhysicalQuantity != null)
				{
					this.m_cbxAbsoluteChannelPhysicalQuantity.SelectedValue = currentPhysicalQuantity;
					return;
				}

				if (this.m_cbxAbsoluteChannelPhysicalQuantity.ListBoxItems.Count > 0)
				{
					this.m_cbxAbsoluteChannelPhysicalQuantity.SelectedIndex = 0;
				}
			}
		}

		private void OnSelectedRelativeChannelChanged(object sender, EventArgs args)
		{
			this.UpdateRelativeChannelPhysicalQuantities();

			Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock processingBlock = GetObject<Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock>();
			this.UpdateDynamicDataBufferHighRate(processingBlock);

			Lantaria.Controls.Binding.Binder.Pulse(processingBlock, $"{nameof(processingBlock.RelativeProcessingBlock)}.{nameof(Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock.InputChannel)}.{nameof(Lantaria.Configuration.Xmc.XmcInputChannel.InputChannelType)}");
			Lantaria.Controls.Binding.Binder.Pulse(processingBlock, $"{nameof(processingBlock.RelativeProcessingBlock)}.{nameof(Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock.Name)}");
			Lantaria.Controls.Binding.Binder.Pulse(processingBlock, $"{nameof(processingBlock.RelativeProcessingBlock)}.{nameof(Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock.InputChannel)}.{nameof(Lantaria.Configuration.Xmc.XmcDynamicInputChannel.Sensitivity)}");
		}

		private void OnSelectedAbsoluteChannelChanged(object sender, EventArgs args)
		{
			this.UpdateAbsoluteChannelPhysicalQuantities();

			Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock processingBlock = GetObject<Lantaria.Configuration.Xmc.XmcDualShaftAbsoluteProcessingBlock>();
			this.UpdateDynamicDataBufferHighRate(processingBlock);

			Lantaria.Controls.Binding.Binder.Pulse(processingBlock, $"{nameof(processingBlock.AbsoluteProcessingBlock)}.{nameof(Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock.InputChannel)}.{nameof(Lantaria.Configuration.Xmc.XmcInputChannel.InputChannelType)}");
			Lantaria.Controls.Binding.Binder.Pulse(processingBlock, $"{nameof(processingBlock.AbsoluteProcessingBlock)}.{nameof(Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock.Name)}");
			Lantaria.Controls.Binding.Binder.Pulse(processingBlock, $"{nameof(processingBlock.AbsoluteProcessingBlock)}.{nameof(Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock.InputChannel)}.{nameof(Lantaria.Configuration.Xmc.XmcDynamicInputChannel.Sensitivity)}");
		}

		private void OnRelativeChannelIntegrationCountValueChanged(Lantaria.Controls.Binding.IBindable sender, Lantaria.Controls.Binding.BindableValueChangedArgs args)
		{
			this.UpdateRelativeChannelPhysicalQuantities();
		}

		private void OnAbsoluteChannelIntegrationCountValueChanged(Lantaria.Controls.Binding.IBindable sender, Lantaria.Controls.Binding.BindableValueChangedArgs args)
		{
			this.UpdateAbsoluteChannelPhysicalQuantities();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbsoluteShaftProcessingBlockPane));
			this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_dynamicDataBufferSetup = new Client.Configurator.Xmc.Controls.XmcCardBufferSetup();
			this.m_lblDynamicDataCardBuffer = new System.Windows.Forms.Label();
			this.m_staticDataBufferSetup = new Client.Configurator.Xmc.Controls.XmcCardBufferSetup();
			this.m_lblStaticDataCardBuffer = new System.Windows.Forms.Label();
			this.m_tblTop = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblId = new System.Windows.Forms.Label();
			this.m_txtBlockId = new Lantaria.Controls.LantariaEnablableTextBox();
			this.m_edbState = new Lantaria.Controls.LantariaEnabledDisabledBox();
			this.m_lblState = new System.Windows.Forms.Label();
			this.m_txtName = new Lantaria.Controls.LantariaTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_tblChannelSetup = new System.Windows.Forms.TableLayoutPanel();
			this.m_spAbsoluteChannelSetup = new Client.Configurator.Xmc.Controls.XmcDynamicChannelSetup();
			this.m_spRelativeChannelSetup = new Client.Configurator.Xmc.Controls.XmcDynamicChannelSetup();
			this.m_tblIntegrationSetup = new System.Windows.Forms.TableLayoutPanel();
			this.m_gbAbsoluteIntegrationSetup = new System.Windows.Forms.GroupBox();
			this.m_tblAbsoluteChannelIntegration = new System.Windows.Forms.TableLayoutPanel();
			this.m_cbxAbsoluteChannelIntegrationCount = new Lantaria.Controls.LantariaComboBox();
			this.m_lblAbsolutePhysicalQuantity = new System.Windows.Forms.Label();
			this.m_lblAbsoluteIntegrationCount = new System.Windows.Forms.Label();
			this.m_cbxAbsoluteChannelPhysicalQuantity = new Lantaria.Controls.LantariaComboBox();
			this.m_gbRelativeIntegrationSetup = new System.Windows.Forms.GroupBox();
			this.m_tblRelativeChannelIntegration = new System.Windows.Forms.TableLayoutPanel();
			this.m_cbxRelativeChannelIntegrationCount = new Lantaria.Controls.LantariaComboBox();
			this.m_lblRelativePhysicalQuantity = new System.Windows.Forms.Label();
			this.m_lblRelativeIntegrationCount = new System.Windows.Forms.Label();
			this.m_cbxRelativeChannelPhysicalQuantity = new Lantaria.Controls.LantariaComboBox();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
			this.m_tblDescription = new System.Windows.Forms.TableLayoutPanel();
			this.m_txtDescription = new Lantaria.Controls.LantariaRichTextBox();
			this.m_relativeChannelIntegrationCountWatcher = new Lantaria.Controls.BindingWatcher();
			this.m_absoluteChannelIntegrationCountWatcher = new Lantaria.Controls.BindingWatcher();
			this.m_firstStaticDataBufferLengthWatcher = new Lantaria.Controls.BindingWatcher();
			this.m_secondStaticDataBufferLengthWatcher = new Lantaria.Controls.BindingWatcher();
			this.m_tblMain.SuspendLayout();
			this.m_tblTop.SuspendLayout();
			this.m_tblChannelSetup.SuspendLayout();
			this.m_tblIntegrationSetup.SuspendLayout();
			this.m_gbAbsoluteIntegrationSetup.SuspendLayout();
			this.m_tblAbsoluteChannelIntegration.SuspendLayout();
			this.m_gbRelativeIntegrationSetup.SuspendLayout();
			this.m_tblRelativeChannelIntegration.SuspendLayout();
			this.m_tblDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tblMain
			// 
			resources.ApplyResources(this.m_tblMain, "m_tblMain");
			this.m_tblMain.Controls.Add(this.m_dynamicDataBufferSetup, 0, 8);
			this.m_tblMain.Controls.Add(this.m_lblDynamicDataCardBuffer, 0, 7);
			this.m_tblMain.Controls.Add(this.m_staticDataBufferSetup, 0, 6);
			this.m_tblMain.Controls.Add(this.m_lblStaticDataCardBuffer, 0, 5);
			this.m_tblMain.Controls.Add(this.m_tblTop, 0, 0);
			this.m_tblMain.Controls.Add(this.m_tblChannelSetup, 0, 2);
			this.m_tblMain.Controls.Add(this.m_tblIntegrationSetup, 0, 4);
			this.m_tblMain.Name = "m_tblMain";
			// 
			// m_dynamicDataBufferSetup
			// 
			resources.ApplyResources(this.m_dynamicDataBufferSetup, "m_dynamicDataBufferSetup");
			this.m_dynamicDataBufferSetup.Name = "m_dynamicDataBufferSetup";
			//
			// m_lblDynamicDataCardBuffer
			//
			resources.ApplyResources(this.m_lblDynamicDataCardBuffer, "m_lblDynamicDataCardBuffer");
			this.m_lblDynamicDataCardBuffer.Name = "m_lblDynamicDataCardBuffer";
			//
			// m_staticDataBufferSetup
			//
			resources.ApplyResources(this.m_staticDataBufferSetup, "m_staticDataBufferSetup");
			this.m_staticDataBufferSetup.Name = "m_staticDataBufferSetup";
			//
			// m_lblStaticDataCardBuffer
			// 
			resources.ApplyResources(this.m_lblStaticDataCardBuffer, "m_lblStaticDataCardBuffer");
			this.m_lblStaticDataCardBuffer.Name = "m_lblStaticDataCardBuffer";
			// 
			// m_tblTop
			// 
			resources.ApplyResources(this.m_tblTop, "m_tblTop");
			this.m_tblTop.Controls.Add(this.m_lblId, 3, 1);
			this.m_tblTop.Controls.Add(this.m_txtBlockId, 4, 1);
			this.m_tblTop.Controls.Add(this.m_edbState, 4, 0);
			this.m_tblTop.Controls.Add(this.m_lblState, 3, 0);
			this.m_tblTop.Controls.Add(this.m_txtName, 1, 0);
			this.m_tblTop.Controls.Add(this.label2, 0, 0);
			this.m_tblTop.Name = "m_tblTop";
			// 
			// m_lblId
			// 
			resources.ApplyResources(this.m_lblId, "m_lblId");
			this.m_lblId.Name = "m_lblId";
			// 
			// m_txtBlockId
			// 
			resources.ApplyResources(this.m_txtBlockId, "m_txtBlockId");
			this.m_txtBlockId.EnabledToolTip = Properties.Resources.ProcessingBlockIdToolTip;
			this.m_txtBlockId.Name = "m_txtBlockId";
			// 
			// m_edbState
			// 
			resources.ApplyResources(this.m_edbState, "m_edbState");
			this.m_edbState.Name = "m_edbState";
			this.m_edbState.Value = false;
			// 
			// m_lblState
			//
			resources.ApplyResources(this.m_lblState, "m_lblState");
			this.m_lblState.Name = "m_lblState";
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
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// m_tblChannelSetup
			//
			resources.ApplyResources(this.m_tblChannelSetup, "m_tblChannelSetup");
			this.m_tblChannelSetup.Controls.Add(this.m_spAbsoluteChannelSetup, 1, 0);
			this.m_tblChannelSetup.Controls.Add(this.m_spRelativeChannelSetup, 0, 0);
			this.m_tblChannelSetup.Name = "m_tblChannelSetup";
			// 
			// m_spAbsoluteChannelSetup
			//
			resources.ApplyResources(this.m_spAbsoluteChannelSetup, "m_spAbsoluteChannelSetup");
			this.m_spAbsoluteChannelSetup.IsIntegrationCountVisible = true;
			this.m_spAbsoluteChannelSetup.Name = "m_spAbsoluteChannelSetup";
			this.m_spAbsoluteChannelSetup.Title = "Absolute Channel Setup";
			// 
			// m_spRelativeChannelSetup
			//
			resources.ApplyResources(this.m_spRelativeChannelSetup, "m_spRelativeChannelSetup");
			this.m_spRelativeChannelSetup.IsIntegrationCountVisible = true;
			this.m_spRelativeChannelSetup.Name = "m_spRelativeChannelSetup";
			this.m_spRelativeChannelSetup.Title = "Relative Channel Setup";
			// 
			// m_tblIntegrationSetup
			//
			resources.ApplyResources(this.m_tblIntegrationSetup, "m_tblIntegrationSetup");
			this.m_tblIntegrationSetup.Controls.Add(this.m_gbAbsoluteIntegrationSetup, 1, 0);
			this.m_tblIntegrationSetup.Controls.Add(this.m_gbRelativeIntegrationSetup, 0, 0);
			this.m_tblIntegrationSetup.Name = "m_tblIntegrationSetup";
			// 
			// m_gbAbsoluteIntegrationSetup
			// 
			this.m_gbAbsoluteIntegrationSetup.Controls.Add(this.m_tblAbsoluteChannelIntegration);
			resources.ApplyResources(this.m_gbAbsoluteIntegrationSetup, "m_gbAbsoluteIntegrationSetup");
			this.m_gbAbsoluteIntegrationSetup.Name = "m_gbAbsoluteIntegrationSetup";
			this.m_gbAbsoluteIntegrationSetup.TabStop = false;
			// 
			// m_tblAbsoluteChannelIntegration
			//
			resources.ApplyResources(this.m_tblAbsoluteChannelIntegration, "m_tblAbsoluteChannelIntegration");
			this.m_tblAbsoluteChannelIntegration.Controls.Add(this.m_cbxAbsoluteChannelIntegrationCount, 1, 0);
			this.m_tblAbsoluteChannelIntegration.Controls.Add(this.m_lblAbsolutePhysicalQuantity, 0, 1);
			this.m_tblAbsoluteChannelIntegration.Controls.Add(this.m_lblAbsoluteIntegrationCount, 0, 0);
			this.m_tblAbsoluteChannelIntegration.Controls.Add(this.m_cbxAbsoluteChannelPhysicalQuantity, 1, 1);
			this.m_tblAbsoluteChannelIntegration.Name = "m_tblAbsoluteChannelIntegration";
			// 
			// m_cbxAbsoluteChannelIntegrationCount
			//
			resources.ApplyResources(this.m_cbxAbsoluteChannelIntegrationCount, "m_cbxAbsoluteChannelIntegrationCount");
			this.m_cbxAbsoluteChannelIntegrationCount.DropDownWidth = 0;
			this.m_cbxAbsoluteChannelIntegrationCount.Editable = false;
			this.m_cbxAbsoluteChannelIntegrationCount.FieldReadOnly = false;
			this.m_cbxAbsoluteChannelIntegrationCount.ImageList = null;
			this.m_cbxAbsoluteChannelIntegrationCount.Name = "m_cbxAbsoluteChannelIntegrationCount";
			this.m_cbxAbsoluteChannelIntegrationCount.SelectedIndex = -1;
			this.m_cbxAbsoluteChannelIntegrationCount.SelectedItem = null;
			this.m_cbxAbsoluteChannelIntegrationCount.SelectedValue = null;
			this.m_cbxAbsoluteChannelIntegrationCount.Sorted = false;
			this.m_cbxAbsoluteChannelIntegrationCount.UseAutoDropDownWidth = true;
			this.m_cbxAbsoluteChannelIntegrationCount.UseAutoFill = true;
			//
			// m_lblAbsolutePhysicalQuantity
			// 
			resources.ApplyResources(this.m_lblAbsolutePhysicalQuantity, "m_lblAbsolutePhysicalQuantity");
			this.m_lblAbsolutePhysicalQuantity.Name = "m_lblAbsolutePhysicalQuantity";
			// 
			// m_lblAbsoluteIntegrationCount
			//
			resources.ApplyResources(this.m_lblAbsoluteIntegrationCount, "m_lblAbsoluteIntegrationCount");
			this.m_lblAbsoluteIntegrationCount.Name = "m_lblAbsoluteIntegrationCount";
			// 
			// m_cbxAbsoluteChannelPhysicalQuantity
			// 
			resources.ApplyResources(this.m_cbxAbsoluteChannelPhysicalQuantity, "m_cbxAbsoluteChannelPhysicalQuantity");
			this.m_cbxAbsoluteChannelPhysicalQuantity.DropDownWidth = 0;
			this.m_cbxAbsoluteChannelPhysicalQuantity.Editable = false;
			this.m_cbxAbsoluteChannelPhysicalQuantity.FieldReadOnly = false;
			this.m_cbxAbsoluteChannelPhysicalQuantity.ImageList = null;
			this.m_cbxAbsoluteChannelPhysicalQuantity.Name = "m_cbxAbsoluteChannelPhysicalQuantity";
			this.m_cbxAbsoluteChannelPhysicalQuantity.SelectedIndex = -1;
			this.m_cbxAbsoluteChannelPhysicalQuantity.SelectedItem = null;
			this.m_cbxAbsoluteChannelPhysicalQuantity.SelectedValue = null;
			this.m_cbxAbsoluteChannelPhysicalQuantity.Sorted = true;
			this.m_cbxAbsoluteChannelPhysicalQuantity.UseAutoDropDownWidth = true;
			this.m_cbxAbsoluteChannelPhysicalQuantity.UseAutoFill = false;
			// 
			// m_gbRelativeIntegrationSetup
			// 
			this.m_gbRelativeIntegrationSetup.Controls.Add(this.m_tblRelativeChannelIntegration);
			resources.ApplyResources(this.m_gbRelativeIntegrationSetup, "m_gbRelativeIntegrationSetup");
			this.m_gbRelativeIntegrationSetup.Name = "m_gbRelativeIntegrationSetup";
			this.m_gbRelativeIntegrationSetup.TabStop = false;
			// 
			// m_tblRelativeChannelIntegration
			// 
			resources.ApplyResources(this.m_tblRelativeChannelIntegration, "m_tblRelativeChannelIntegration");
			this.m_tblRelativeChannelIntegration.Controls.Add(this.m_cbxRelativeChannelIntegrationCount, 1, 0);
			this.m_tblRelativeChannelIntegration.Controls.Add(this.m_lblRelativePhysicalQuantity, 0, 1);
			this.m_tblRelativeChannelIntegration.Controls.Add(this.m_lblRelativeIntegrationCount, 0, 0);
			this.m_tblRelativeChannelIntegration.Controls.Add(this.m_cbxRelativeChannelPhysicalQuantity, 1, 1);
			this.m_tblRelativeChannelIntegration.Name = "m_tblRelativeChannelIntegration";
			// 
			// m_cbxRelativeChannelIntegrationCount
			//
			resources.ApplyResources(this.m_cbxRelativeChannelIntegrationCount, "m_cbxRelativeChannelIntegrationCount");
			this.m_cbxRelativeChannelIntegrationCount.DropDownWidth = 0;
			this.m_cbxRelativeChannelIntegrationCount.Editable = false;
			this.m_cbxRelativeChannelIntegrationCount.FieldReadOnly = false;
			this.m_cbxRelativeChannelIntegrationCount.ImageList = null;
			this.m_cbxRelativeChannelIntegrationCount.Name = "m_cbxRelativeChannelIntegrationCount";
			this.m_cbxRelativeChannelIntegrationCount.SelectedIndex = -1;
			this.m_cbxRelativeChannelIntegrationCount.SelectedItem = null;
			this.m_cbxRelativeChannelIntegrationCount.SelectedValue = null;
			this.m_cbxRelativeChannelIntegrationCount.Sorted = false;
			this.m_cbxRelativeChannelIntegrationCount.UseAutoDropDownWidth = true;
			this.m_cbxRelativeChannelIntegrationCount.UseAutoFill = true;
			// 
			// m_lblRelativePhysicalQuantity
			// 
			resources.ApplyResources(this.m_lblRelativePhysicalQuantity, "m_lblRelativePhysicalQuantity");
			this.m_lblRelativePhysicalQuantity.Name = "m_lblRelativePhysicalQuantity";
			// 
			// m_lblRelativeIntegrationCount
			// 
			resources.ApplyResources(this.m_lblRelativeIntegrationCount, "m_lblRelativeIntegrationCount");
			this.m_lblRelativeIntegrationCount.Name = "m_lblRelativeIntegrationCount";
			// 
			// m_cbxRelativeChannelPhysicalQuantity
			//
			resources.ApplyResources(this.m_cbxRelativeChannelPhysicalQuantity, "m_cbxRelativeChannelPhysicalQuantity");
			this.m_cbxRelativeChannelPhysicalQuantity.DropDownWidth = 0;
			this.m_cbxRelativeChannelPhysicalQuantity.Editable = false;
			this.m_cbxRelativeChannelPhysicalQuantity.FieldReadOnly = false;
			this.m_cbxRelativeChannelPhysicalQuantity.ImageList = null;
			this.m_cbxRelativeChannelPhysicalQuantity.Name = "m_cbxRelativeChannelPhysicalQuantity";
			this.m_cbxRelativeChannelPhysicalQuantity.SelectedIndex = -1;
			this.m_cbxRelativeChannelPhysicalQuantity.SelectedItem = null;
			this.m_cbxRelativeChannelPhysicalQuantity.SelectedValue = null;
			this.m_cbxRelativeChannelPhysicalQuantity.Sorted = true;
			this.m_cbxRelativeChannelPhysicalQuantity.UseAutoDropDownWidth = true;
			this.m_cbxRelativeChannelPhysicalQuantity.UseAutoFill = false;
			// 
			// m_lblDescription
			// 
			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
			this.m_lblDescription.Name = "m_lblDescription";
			// 
			// nSplitter1
			// 
			resources.ApplyResources(this.nSplitter1, "nSplitter1");
			this.nSplitter1.Name = "nSplitter1";
			this.nSplitter1.TabStop = false;
			// 
			// m_tblDescription
			//
			resources.ApplyResources(this.m_tblDescription, "m_tblDescription");
			this.m_tblDescription.Controls.Add(this.m_lblDescription, 0, 0);
			this.m_tblDescription.Controls.Add(this.m_txtDescription, 0, 1);
			this.m_tblDescription.Name = "m_tblDescription";
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.HiglightColor = Lantaria.Controls.RtfColor.White;
			this.m_txtDescription.IsCut = false;
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.SelectionNumbered = false;
			this.m_txtDescription.TextColor = Lantaria.Controls.RtfColor.Black;
			this.m_txtDescription.Value = "";
			// 
			// m_relativeChannelIntegrationCountWatcher
			//
			this.m_relativeChannelIntegrationCountWatcher.ValueChanged += new Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnRelativeChannelIntegrationCountValueChanged);
			// 
			// m_absoluteChannelIntegrationCountWatcher
			//
			this.m_absoluteChannelIntegrationCountWatcher.ValueChanged += new Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnAbsoluteChannelIntegrationCountValueChanged);
			// 
			// AbsoluteShaftProcessingBlockPane
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tblMain);
			this.Controls.Add(this.nSplitter1);
			this.Controls.Add(this.m_tblDescription);
			this.Name = "AbsoluteShaftProcessingBlockPane";
			this.m_tblMain.ResumeLayout(false);
			this.m_tblMain.PerformLayout();
			this.m_tblTop.ResumeLayout(false);
			this.m_tblTop.PerformLayout();
			this.m_tblChannelSetup.ResumeLayout(false);
			this.m_tblIntegrationSetup.ResumeLayout(false);
			this.m_gbAbsoluteIntegrationSetup.ResumeLayout(false);
			this.m_tblAbsoluteChannelIntegration.ResumeLayout(false);
			this.m_tblAbsoluteChannelIntegration.PerformLayout();
			this.m_gbRelativeIntegrationSetup.ResumeLayout(false);
			this.m_tblRelativeChannelIntegration.ResumeLayout(false);
			this.m_tblRelativeChannelIntegration.PerformLayout();
			this.m_tblDescription.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

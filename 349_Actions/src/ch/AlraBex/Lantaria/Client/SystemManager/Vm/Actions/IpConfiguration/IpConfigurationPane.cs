/*
 * Provides a wizard pane that edits the IP settings of each interface of an IpConfigurationAction.
 * A single interface gets its editor placed directly on the pane; several interfaces get one tab
 * page each. Every editor created is kept in _panes, so UpdateErrorState can push the
 * disabled-radio-button state to all of them. UpdateErrorState also enables the wizard's Finish
 * button only when every interface is valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
    internal class IpConfigurationPane : WizardContentPaneBaseOld
    {
        /// <summary>
        /// Chaining to the private constructor runs InitializeComponent first. That creates
        /// m_tabControl before UpdateInterfaces lays out the interfaces.
        /// </summary>
        public IpConfigurationPane(IpConfigurationAction action)
            : this()
        {
            _action = action;
            UpdateInterfaces(action.Interfaces);
            UpdateErrorState();
        }

        private IpConfigurationPane()
            : base(IpConfigurationResources.ShortDescription, IpConfigurationResources.LongDescription)
        {
            InitializeComponent();
        }

        internal void UpdateErrorState()
        {
            // Disabled is offered only when there are several interfaces. It is enabled only while
            // more than one interface is not Disabled. For example, with three interfaces of which
            // two are Disabled, the count is 1, so the flag is false.
            bool isDisabledVisible = _action.Interfaces.Length > 1;
            bool isDisabledEnable = _action.Interfaces.Count(i => i.Mode != global::ch.AlraBex.Lantaria.Xnp.XnpDeviceIpConfiguration.InterfaceMode.Disabled) > 1;

            _panes.ForEach(pane => pane.SetDisabledRadioButtonState(isDisabledVisible, isDisabledEnable));

            // Finish is enabled only if every interface passes IsValid. With zero interfaces, 0 ==
            // 0 enables it.
            if (WizardDialog != null)
            {
                WizardDialog.IsFinishButtonEnabled = _action.Interfaces.Count(i => i.IsValid()) == _action.Interfaces.Length;
            }
        }

        private void UpdateInterfaces(IpConfigurationAction.Interface[] interfaces)
        {
            // Clearing Controls also removes the designer-added m_tabControl. Only the
            // multi-interface branch adds it back.
            Controls.Clear();
            _panes.Clear();

            if (interfaces.Length == 1)
            {
                Controls.Add(CreateIpInterfaceConfigurationPane(interfaces[0]));
            }
            else
            {
                m_tabControl.TabPages.Clear();

                foreach (IpConfigurationAction.Interface @interface in interfaces)
                {
                    NTabPage page = new NTabPage
                    {
                        Text = @interface.DisplayName
                    };

                    page.Controls.Add(CreateIpInterfaceConfigurationPane(@interface));

                    m_tabControl.TabPages.Add(page);
                }

                // With zero interfaces, the tab control is shown empty and no tab is selected.
                if (interfaces.Length > 0)
                {
                    m_tabControl.SelectedIndex = 0;
                }

                Controls.Add(m_tabControl);
            }
        }

        private IpInterfaceConfigurationPane CreateIpInterfaceConfigurationPane(IpConfigurationAction.Interface @interface)
        {
            IpInterfaceConfigurationPane pane = new IpInterfaceConfigurationPane
            {
                Dock = DockStyle.Fill,
                PaneParent = this
            };

            pane.SetInterface(@interface);

            // Registering the editor lets UpdateErrorState reach it, whether it sits on a tab or
            // directly on the pane.
            _panes.Add(pane);

            return pane;
        }

        private void OnSelectedTabChanged(object sender, EventArgs e)
        {
            NTabPage tabPage = m_tabControl.SelectedTab;
            if (tabPage == null)
            {
                return;
            }

            // Each tab page holds exactly one editor, added in UpdateInterfaces. A page holding
            // any other control type would make Cast throw, and an empty page would make First
            // throw.
            IpInterfaceConfigurationPane pane = tabPage.Controls.Cast<IpInterfaceConfigurationPane>().First();
            pane.UpdateErrorState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It wires SelectedTabChanged, so that switching tabs refreshes the newly
        /// shown editor's error state.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IpConfigurationPane));
            this.m_tabControl = new Nevron.UI.WinForm.Controls.NTabControl();
            this.SuspendLayout();
            // m_tabControl
            resources.ApplyResources(this.m_tabControl, "m_tabControl");
            this.m_tabControl.Name = global::StringTable.Get(11463);
            this.m_tabControl.Selectable = true;
            this.m_tabControl.SelectedIndex = -1;
            this.m_tabControl.TabFitMode = Nevron.UI.WinForm.Controls.TabFitMode.ItemWidth;
            this.m_tabControl.SelectedTabChanged += new System.EventHandler(this.OnSelectedTabChanged);
            // IpConfigurationPane
            resources.ApplyResources(this, global::StringTable.Get(11500));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tabControl);
            this.Name = global::StringTable.Get(11538);
            this.ResumeLayout(false);

        }

        private readonly global::ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration.IpConfigurationAction _action;
        /// <summary>
        /// Filled by CreateIpInterfaceConfigurationPane and emptied at the start of each
        /// UpdateInterfaces call.
        /// </summary>
        private readonly List<IpInterfaceConfigurationPane> _panes = new List<IpInterfaceConfigurationPane>();

        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NTabControl m_tabControl;
    }
}

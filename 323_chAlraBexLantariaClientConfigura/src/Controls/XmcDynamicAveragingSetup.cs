/*
 * Lets a user pick how XMC dynamic processing is averaged. Three radio buttons choose None, Time
 * Domain or Frequency Domain, and each choice refills the averaging-type combo box with the types
 * allowed for that domain. BindParameters sets the radio button from the object's current type,
 * then binds the combo box and the numeric box to the object's AveragingType and
 * AveragingParameter. UnbindParameters removes both bindings and drops the object.
 * RegisterControls hands all five input controls to a controls manager with Configurator
 * read-write access.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    public partial class XmcDynamicAveragingSetup : UserControl
    {
        /// <summary>
        /// Object set by BindParameters and cleared by UnbindParameters; null while nothing is
        /// bound.
        /// </summary>
        private XmcDynamicProcessing m_dynamicProcessing;

        /// <summary>
        /// Reads AveragingType from either the principal or the auxiliary class. Any other object,
        /// or null, gives the enum value 0.
        /// </summary>
        private XmcDynamicProcessingAveragingType AveragingType
        {
            get
            {
                if (m_dynamicProcessing is XmcPrincipalDynamicProcessing)
                {
                    return (m_dynamicProcessing as XmcPrincipalDynamicProcessing).AveragingType;
                }
                else if (m_dynamicProcessing is XmcAuxiliaryDynamicProcessing)
                {
                    return (m_dynamicProcessing as XmcAuxiliaryDynamicProcessing).AveragingType;
                }
                return 0;
            }
        }

        /// <summary>
        /// Creates new Object XmcDynamicAveragingSetup
        /// </summary>
        public XmcDynamicAveragingSetup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attach Controls to XMC dynamic processing setting parameters.
        /// </summary>
        /// <param name="dynamicProcessing">XmcDynamicProcessing object</param>
        public void BindParameters(XmcDynamicProcessing dynamicProcessing)
        {
            m_dynamicProcessing = dynamicProcessing;
            if (m_dynamicProcessing != null)
            {
                // Only these two exact runtime types are handled; subclasses and other types leave
                // the controls unbound.
                if ((dynamicProcessing.GetType() == typeof(XmcPrincipalDynamicProcessing))
                    || (dynamicProcessing.GetType() == typeof(XmcAuxiliaryDynamicProcessing)))
                {
                    // The designer wires every radio button's CheckedChanged to
                    // OnRadioButtonCheckChanged. Checking a button here therefore refills the
                    // combo list before the Bind calls below, so the bound type can match an item.
                    // Any type other than None or TimeDomain, such as Mean, selects Frequency
                    // Domain.
                    switch (AveragingType)
                    {
                        case XmcDynamicProcessingAveragingType.None:
                            m_rbnNone.Checked = true;
                            break;
                        case XmcDynamicProcessingAveragingType.TimeDomain:
                            m_rbnTimeDomain.Checked = true;
                            break;
                        default:
                            m_rbnFrequencyDomain.Checked = true;
                            break;
                    }
                    // The nameof of the principal class's properties gives the plain property
                    // names, and these also serve for auxiliary objects.
                    Binder.Bind(dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.AveragingType), m_cbxAveragingType);
                    Binder.Bind(dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.AveragingParameter), m_txtAveragingParameter);
                }
            }
        }

        /// <summary>
        /// Detach controls from dynamic processing
        /// </summary>
        /// <param name="dynamicProcessing">XmcDynamicProcessing object</param>
        public void UnbindParameters(XmcDynamicProcessing dynamicProcessing)
        {
            // Removes the bindings in the reverse order of BindParameters.
            Binder.Unbind(dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.AveragingParameter), m_txtAveragingParameter);
            Binder.Unbind(dynamicProcessing, nameof(XmcPrincipalDynamicProcessing.AveragingType), m_cbxAveragingType);
            m_dynamicProcessing = null;
        }

        /// <summary>
        /// Register controls in the controls manager, for greying out or hiding.
        /// </summary>
        /// <param name="controlsManager">populated ControlsManager</param>
        /// <param name="type">corresponding control group Type</param>
        /// <param name="prefix">common prefix for all controls</param>
        public void RegisterControls(IControlsManager controlsManager, Type type, string prefix)
        {
            // Every key is the prefix followed by the property name. With prefix "P" the key is
            // "PAveragingType".
            controlsManager.RegisterControl(m_cbxAveragingType, prefix + nameof(XmcPrincipalDynamicProcessing.AveragingType), type, BindingType.ReadWrite, LantariaRole.Configurator);
            controlsManager.RegisterControl(m_txtAveragingParameter, prefix + nameof(XmcPrincipalDynamicProcessing.AveragingParameter), type, BindingType.ReadWrite, LantariaRole.Configurator);
            // The three radio buttons share the AveragingType key with the combo box, so the
            // manager greys out or hides them together.
            controlsManager.RegisterControl(m_rbnNone, prefix + nameof(XmcPrincipalDynamicProcessing.AveragingType), type, BindingType.ReadWrite, LantariaRole.Configurator);
            controlsManager.RegisterControl(m_rbnTimeDomain, prefix + nameof(XmcPrincipalDynamicProcessing.AveragingType), type, BindingType.ReadWrite, LantariaRole.Configurator);
            controlsManager.RegisterControl(m_rbnFrequencyDomain, prefix + nameof(XmcPrincipalDynamicProcessing.AveragingType), type, BindingType.ReadWrite, LantariaRole.Configurator);
        }

        private void OnRadioButtonCheckChanged(object sender, EventArgs e)
        {
            // Unchecking the previous button also raises CheckedChanged. Returning here makes one
            // switch rebuild the list once, for the newly checked button. Senders that are not
            // LantariaRadioButton always go through.
            if ((sender.GetType() == typeof(LantariaRadioButton)) && (!(sender as LantariaRadioButton).Checked)) return;

            // The list is rebuilt for each newly checked button, so types from the previous domain
            // are never kept.
            m_cbxAveragingType.ListBoxItems.Clear();

            if (m_rbnNone.Checked)
            {
                NListBoxItem item = new NListBoxItem() { Text = XmcDynamicProcessingAveragingType.None.ToString(), Tag = XmcDynamicProcessingAveragingType.None };
                m_cbxAveragingType.ListBoxItems.Add(item);
            }
            else if (m_rbnTimeDomain.Checked)
            {
                NListBoxItem item = new NListBoxItem() { Text = XmcDynamicProcessingAveragingType.TimeDomain.ToString(), Tag = XmcDynamicProcessingAveragingType.TimeDomain };
                m_cbxAveragingType.ListBoxItems.Add(item);
            }
            else if (m_rbnFrequencyDomain.Checked)
            {
                // Frequency Domain offers three types, added in the order Exponential, Mean,
                // PeakHold.
                NListBoxItem item = new NListBoxItem() { Text = XmcDynamicProcessingAveragingType.Exponential.ToString(), Tag = XmcDynamicProcessingAveragingType.Exponential };
                m_cbxAveragingType.ListBoxItems.Add(item);
                item = new NListBoxItem() { Text = XmcDynamicProcessingAveragingType.Mean.ToString(), Tag = XmcDynamicProcessingAveragingType.Mean };
                m_cbxAveragingType.ListBoxItems.Add(item);
                item = new NListBoxItem() { Text = XmcDynamicProcessingAveragingType.PeakHold.ToString(), Tag = XmcDynamicProcessingAveragingType.PeakHold };
                m_cbxAveragingType.ListBoxItems.Add(item);
            }
            else
            {
                // Reached only when none of the three radio buttons is checked.
                throw new NotSupportedException();
            }

            // When the rebuilt list has no selection, the first item is chosen. After a switch to
            // Frequency Domain, this selects Exponential.
            if (m_cbxAveragingType.SelectedIndex < 0) m_cbxAveragingType.SelectedIndex = 0;

            // With None there is only one type and no parameter to edit, so both input controls
            // are disabled.
            m_cbxAveragingType.Enabled = !m_rbnNone.Checked;
            m_txtAveragingParameter.Enabled = !m_rbnNone.Checked;
        }
    }
}

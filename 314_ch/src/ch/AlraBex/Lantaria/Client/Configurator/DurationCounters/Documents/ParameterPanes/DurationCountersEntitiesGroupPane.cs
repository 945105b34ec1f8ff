/*
 * Shows a DurationCountersEntitiesGroup in the pane's editors. The constructor builds the layout
 * and puts 16×16 question and warning icons on two labels. RegisterControls links the name, state,
 * threshold and rectifier editors to the group's properties, and passes the Admin and Installer
 * roles for state and threshold. BindParameters then sets up the rectifier list, the read-only
 * quantity text and the threshold editor from the group's physical quantity, and only after that
 * calls the base binding.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Documents.ParameterPanes;

public partial class DurationCountersEntitiesGroupPane : ParameterBasePane
{
    public DurationCountersEntitiesGroupPane()
    {
        InitializeComponent();
        m_labelControlNameTooltip.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(16, 16);
        m_labelControlWarningIcon.Appearance.Image = SystemIcons.Warning.ToBitmap().Resize(16, 16);
    }

    protected override void RegisterControls()
    {
        ControlsManager.RegisterControl(m_lantariaTextBoxName, nameof(DurationCountersEntitiesGroup.Name));
        ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState, nameof(DurationCountersEntitiesGroup.IsDisabled),
            LantariaRole.Admin, LantariaRole.Installer);
        ControlsManager.RegisterControl(m_physicalValueBoxThreshold, nameof(DurationCountersEntitiesGroup.ThresholdValue),
            LantariaRole.Admin, LantariaRole.Installer);
        ControlsManager.RegisterControl(m_comboBoxRectifier, nameof(DurationCountersEntitiesGroup.Rectifier));
    }

    protected override void BindParameters()
    {
        var counter = GetObject<DurationCountersEntitiesGroup>();

        if (counter.PhysicalQuantity == null)
        {
            // With no physical quantity, the rectifier list is emptied and disabled rather than
            // populated.
            m_comboBoxRectifier.Properties.Items.Clear();
            m_comboBoxRectifier.Enabled = false;
        }
        else
        {
            var possibleRectifiers = counter.GetPossibleRectifiers();
            // Populate runs even when GetPossibleRectifiers returns nothing, so an empty result
            // leaves an empty, disabled list.
            m_comboBoxRectifier.Enabled = possibleRectifiers.Any();
            m_comboBoxRectifier.Populate(possibleRectifiers, false);
        }

        m_textEditPhysicalQuantity.Text = counter.PhysicalQuantity != null ? counter.PhysicalQuantity.Name : string.Empty;

        if (counter.PhysicalQuantity == null)
        {
            m_physicalValueBoxThreshold.PhysicalQuantity = null;
            m_physicalValueBoxThreshold.Enabled = false;
        }
        else
        {
            m_physicalValueBoxThreshold.PhysicalQuantity = counter.PhysicalQuantity;
            m_physicalValueBoxThreshold.Enabled = true;
            // A stored threshold unit that is neither NoUnit nor one of the quantity's preferred
            // units is cleared from the editor.
            if (!Equals(counter.ThresholdValue.Unit, SystemUnitsProvider.Units.NoUnit) && !counter.PhysicalQuantity.PreferredUnits.Contains(counter.ThresholdValue.Unit))
            {
                m_physicalValueBoxThreshold.SetUnitNull();
            }
        }

        // Runs last, after the rectifier items and the threshold quantity are set on the editors.
        base.BindParameters();
    }
}

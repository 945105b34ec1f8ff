/*
 * Holds the indicator's user-editable settings: caption text, caption mode and several visibility
 * flags. Each one carries MimicUserProperty and a category so the type descriptor can list it next
 * to the control's own properties.
 */
using System.ComponentModel;
using System.Drawing.Design;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator.PropertyEditor;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    public class MimicStateIndicatorModel : BaseMimicModel
    {
        /// <summary>
        /// Edited with a multiline editor; when CaptionBehavior is Automatic, the control
        /// overwrites it with the node name on a drop or on a switch back to Automatic.
        /// </summary>
        [MimicUserProperty(nameof(Caption))]
        [Category(LantariaCategory.Appearance)]
        [DesignOnly(false)]
        [Bindable(false)]
        [LocalizeDisplayName("MimicStateIndicatorCaptionProperty")]
        [Editor(typeof(MultilineStringEditor),
                typeof(UITypeEditor))]
        public string Caption { get; set; }

        [MimicUserProperty(nameof(ShowCaption))]
        [Category(LantariaCategory.Behavior)]
        public bool ShowCaption { get; set; }

        [MimicUserProperty(nameof(ShowOnlyOneStateFlagPerRow))]
        [Category(LantariaCategory.Behavior)]
        public bool ShowOnlyOneStateFlagPerRow { get; set; }

        [MimicUserProperty(nameof(ShowStateValueCaption))]
        [Category(LantariaCategory.Behavior)]
        public bool ShowStateValueCaption { get; set; }

        /// <summary>
        /// The control compares this against Automatic to decide whether the caption is derived
        /// from the configuration node.
        /// </summary>
        [MimicUserProperty(nameof(CaptionBehavior))]
        [Category(LantariaCategory.Behavior)]
        public CaptionBehavior CaptionBehavior { get; set; }

        public MimicStateIndicatorModel()
        {
        }
    }
}

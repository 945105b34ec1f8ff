/*
 * Registers the state indicator as a toolbox tool: it supplies the label, icon, category and sort
 * position, and the control type to create.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    public class MimicStateIndicatorToolDescriptor : GenericMimicToolDescriptor<MimicStateIndicatorToolDescriptor>
    {
        public override string Text => Properties.Resources.MimicStateIndicatorToolLabel;

        public override IMimicCategoryDescriptor Category => MimicControlsCategoryDescriptor.Instance;

        public override Image Icon => Properties.Resources.IconStateIndicator;

        /// <summary>
        /// Position value the tool list uses when ordering tools.
        /// </summary>
        public override int SortIndex => 50;

        /// <summary>
        /// Constant identifier handed to the generic base for this tool.
        /// </summary>
        public MimicStateIndicatorToolDescriptor()
            : base("{B2582BC3-F901-4DAC-A728-E9322DDB2900}")
        {
        }

        public override Type GetComponentType()
        {
            // The type that is instantiated when the tool is used.
            return typeof(MimicStateIndicator);
        }
    }
}

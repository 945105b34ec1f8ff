/*
 * Describes the baseline selector as a toolbox tool: its label, icon, controls category, sort
 * position, a constant identifier passed to the generic base, and the component type to create.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector
{
    public class MimicBaselineSelectorToolDescriptor
        : GenericMimicToolDescriptor<MimicBaselineSelectorToolDescriptor>
    {
        #region ImplGenericMimicComponentDescriptor<MimicControlsCategoryDescriptor>

        public override String Text
        {
            get { return Properties.Resources.MimicBaselineSelectorToolLabel; }
        }

        public override IMimicCategoryDescriptor Category
        {
            get { return MimicControlsCategoryDescriptor.Instance; }
        }

        public override Image Icon
        {
            get { return Properties.Resources.IconBaselineSelector; }
        }

        public override int SortIndex
        {
            // A fixed position compared with the SortIndex values of the other tool descriptors.
            get { return 80; }
        }

        #endregion

        /// <summary>
        /// The identifier is a constant string, so every instance of this descriptor carries the
        /// same one.
        /// </summary>
        public MimicBaselineSelectorToolDescriptor()
            : base("0BC3E44E-22BE-4ea5-88AD-7B2DAA9D88F0")
        {
        }

        /// <summary>
        /// The tool creates a MimicBaselineSelector when it is used.
        /// </summary>
        public override Type GetComponentType()
        {
            return typeof(MimicBaselineSelector);
        }
    }
}

using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;

using System;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.DimensionSelector
{
    using System.Drawing;

    using Properties;

    /// <summary>
    /// <see cref="IMimicToolDescriptor"/> (tool for MimicSuite).
    /// </summary>
    public class MimicDimensionSelectorToolDescriptor
        : GenericMimicToolDescriptor<MimicDimensionSelectorToolDescriptor>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MimicDimensionSelectorToolDescriptor"/> class.
        /// </summary>
        public MimicDimensionSelectorToolDescriptor()
            : base("MimicDimensionSelector")
        {
        }

        #region IMimicToolDescriptor Members

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value></value>
        public override string Text
        {
            // Toolbox label; matches the ComponentName the selector reports.
            get { return Resources.MimicDimensionSelectorToolLabel; }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        public override Image Icon
        {
            get
            {
                // Image drawn next to the label in the toolbox.
                return Resources.IconDimensionSelector;
            }
        }

        /// <summary>
        /// Gets the sort index.
        /// </summary>
        /// <value></value>
        public override int SortIndex
        {
            // Sort position within the controls category; 60 puts this tool after the link button
            // at 40.
            get { return 60; }
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        public override IMimicCategoryDescriptor Category
        {
            get
            {
                // Same singleton category as the link button, so both tools are grouped together.
                return MimicControlsCategoryDescriptor.Instance;
            }
        }

        #endregion
        /// <summary>
        /// Gets the type of the component.
        /// </summary>
        /// <returns></returns>
        public override Type GetComponentType()
        {
            // Type the designer creates when this tool is used.
            return typeof(MimicDimensionSelector);
        }
    }
}

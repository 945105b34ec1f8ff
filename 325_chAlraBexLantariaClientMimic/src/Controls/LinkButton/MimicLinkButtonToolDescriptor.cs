using System;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.LinkButton
{
    using System.Drawing;

    using Properties;

    /// <summary>
    /// MimicLinkButtonToolDescriptor
    /// </summary>
    public class MimicLinkButtonToolDescriptor
        : GenericMimicToolDescriptor<MimicLinkButtonToolDescriptor>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MimicLinkButtonToolDescriptor"/> class.
        /// </summary>
        public MimicLinkButtonToolDescriptor()
            : base("MimicLinkButton")
        {
        }

        #region IMimicToolDescriptor Members

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value></value>
        public override string Text
        {
            // Label shown for this tool in the designer's toolbox; it is the same resource string
            // the control reports as its ComponentName, so tooltip and toolbox read alike.
            get { return Resources.MimicLinkButtonToolLabel; }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        public override Image Icon
        {
            get
            {
                return Resources.IconLinkButton;
            }
        }

        /// <summary>
        /// Gets the sort index.
        /// </summary>
        /// <value></value>
        public override int SortIndex
        {
            // Position among tools of the same category; 40 places the link button before the
            // dimension selector, which uses 60.
            get { return 40; }
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        public override IMimicCategoryDescriptor Category
        {
            get
            {
                // Shared singleton, so every control tool lands under one category entry rather
                // than each creating its own.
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
            // Type the designer instantiates when this tool is dropped onto a mimic.
            return typeof(MimicLinkButton);
        }
    }
}

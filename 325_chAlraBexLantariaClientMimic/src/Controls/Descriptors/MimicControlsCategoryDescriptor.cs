using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.Descriptors
{
    /// <summary>
    /// Defines the category descriptor for controls.
    /// </summary>
    public class MimicControlsCategoryDescriptor
        : GenericBaseMimicCategoryDescriptor<MimicControlsCategoryDescriptor>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MimicControlsCategoryDescriptor"/> class.
        /// </summary>
        public MimicControlsCategoryDescriptor()
            : base("MimicControlsCategory")
        {
        }

        /// <summary>
        /// Gets the name of the category.
        /// </summary>
        /// <value>The name of the category.</value>
        public override string Text
        {
            // Display name of the category grouping all control tools; the key passed to the base
            // constructor identifies it, this text only labels it.
            get { return Properties.Resources.MimicCategoryControls; }
        }
    }
}

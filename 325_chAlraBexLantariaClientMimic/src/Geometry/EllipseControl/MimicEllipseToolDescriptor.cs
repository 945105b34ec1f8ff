/*
 * Tool descriptor for the ellipse shape. It names the tool from resources, places it in the
 * geometry category, supplies its icon and reports MimicEllipseControl as the component type to
 * create.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Geometry.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.EllipseControl
{
    public class MimicEllipseToolDescriptor : GenericMimicToolDescriptor<MimicEllipseToolDescriptor>
    {
        public MimicEllipseToolDescriptor()
            : base("MimicEllipse") { }


        #region INamedDescriptor Members

        public override string Text => Properties.Resources.MimicEllipseToolLabel;

        #endregion

        #region IMimicToolDescriptor Members

        /// <summary>
        /// Each of the four geometry tool descriptors in this document returns this same Instance
        /// expression.
        /// </summary>
        public override IMimicCategoryDescriptor Category => GenericBaseMimicCategoryDescriptor<MimicGeometryCategoryDescriptor>.Instance;

        /// <summary>
        /// Returns the type itself, not an instance.
        /// </summary>
        public override Type GetComponentType()
        {
            return typeof(MimicEllipseControl);
        }

        #endregion

        public override Image Icon => Properties.Resources.IconEllipse;
    }
}

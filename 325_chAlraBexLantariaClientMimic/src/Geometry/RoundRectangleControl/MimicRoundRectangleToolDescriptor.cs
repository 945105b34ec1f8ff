/*
 * Tool descriptor for the rounded-rectangle shape. It reads its label and icon from resources,
 * reports the geometry category and names MimicRoundRectangleControl as the component type to
 * create.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Geometry.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.RoundRectangleControl
{
    public class MimicRoundRectangleToolDescriptor : GenericMimicToolDescriptor<MimicRoundRectangleToolDescriptor>
    {
        public MimicRoundRectangleToolDescriptor()
            : base("MimicRoundRectangle") { }


        #region INamedDescriptor Members

        public override string Text => Properties.Resources.MimicRoundRectangleToolLabel;

        #endregion

        #region IMimicToolDescriptor Members

        /// <summary>
        /// Same category expression as the ellipse, line and rectangle tool descriptors in this
        /// document.
        /// </summary>
        public override IMimicCategoryDescriptor Category => GenericBaseMimicCategoryDescriptor<MimicGeometryCategoryDescriptor>.Instance;

        /// <summary>
        /// Returns the type itself, not an instance.
        /// </summary>
        public override Type GetComponentType()
        {
            return typeof(MimicRoundRectangleControl);
        }

        #endregion

        public override Image Icon => Properties.Resources.IconRoundRectangle;
    }
}

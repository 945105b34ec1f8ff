/*
 * Defines the geometry category descriptor: it passes the key "MimicGeometry" to its base and
 * reads its display text from the project's resources. The geometry tool descriptors report it as
 * their category.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.Descriptors
{
    public class MimicGeometryCategoryDescriptor : GenericBaseMimicCategoryDescriptor<MimicGeometryCategoryDescriptor>
    {
        public MimicGeometryCategoryDescriptor()
            : base("MimicGeometry") { }

        #region INamedDescriptor Members

        public override string Text => Properties.Resources.MimicCategoryGeometry;

        #endregion
    }
}

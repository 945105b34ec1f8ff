/*
 * Wraps a phasor entity in an XtranDataNode, adding nothing to the inherited relations, properties
 * and tooltips.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace LantariaConfigurator.Dms
{
    internal class XtranPhasorDataNode : XtranDataNode<DmsXtranPhasorDataEntity>
    {
        #region Construction

        public XtranPhasorDataNode([NotNull] DmsXtranPhasorDataEntity entity)
            : base(entity)
        {
        }

        #endregion Construction
    }
}

/*
 * Wraps a frequency line entity in an XtranDataNode, inheriting all its relations, properties and
 * tooltip handling unchanged.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace LantariaConfigurator.Dms
{
    internal class XtranFrequencyLineDataNode : XtranDataNode<DmsXtranFrequencyLineDataEntity>
    {
        #region Construction

        public XtranFrequencyLineDataNode([NotNull] DmsXtranFrequencyLineDataEntity entity)
            : base(entity)
        {
        }

        #endregion Construction
    }
}

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Processing.Entities.Xtran;
using ch.AlraBex.Lantaria.Common.General;
using ch.AlraBex.Lantaria.Configuration.Annotations;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace LantariaConfigurator.Dms
{
    /// <summary>
    /// Frequency-line node; everything comes from XtranDataNode.
    /// </summary>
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

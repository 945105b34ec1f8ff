/*
 * Holds the shaft centerline data entity forwarded by ShaftCenterlineControl and exposes the gap
 * physical quantity from the system units provider.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Vm600.Views.DetailView.ProcessingView.Controls
{
    public class ShaftCenterlineControlViewModel : LantariaViewModel
    {
        #region ShaftCenterlineDataEntity

        public IShaftCenterlineDataEntity ShaftCenterlineDataEntity { get => GetValue<IShaftCenterlineDataEntity>(); set => SetValue(value); }

        #endregion ShaftCenterlineDataEntity

        /// <summary>
        /// Read from the provider on each access rather than stored.
        /// </summary>
        public PhysicalQuantity GapPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Gap;
    }
}

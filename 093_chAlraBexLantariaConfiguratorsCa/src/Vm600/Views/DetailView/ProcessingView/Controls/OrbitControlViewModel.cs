/*
 * Holds the state shown by the orbit control. This is the data entity owner and the orbit data
 * entities forwarded from OrbitControl's dependency properties, plus a fixed list of orbit
 * measurement types.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Vm600.Views.DetailView.ProcessingView.Controls
{
    public class OrbitControlViewModel : LantariaViewModel
    {
        #region DataEntityOwner

        public IDataEntityOwner DataEntityOwner { get => GetValue<IDataEntityOwner>(); set => SetValue(value); }

        #endregion DataEntityOwner

        #region OrbitDataEntities

        public LantariaObservableCollection<IDataEntity> OrbitDataEntities { get => GetValue<LantariaObservableCollection<IDataEntity>>(); set => SetValue(value); }

        #endregion OrbitDataEntities

        /// <summary>
        /// Built once per instance with two entries, filtered then unfiltered. It is get-only, so
        /// unlike the other properties it is not stored through GetValue and SetValue.
        /// </summary>
        public IEnumerable<MeasurementTypeIdentifier> OrbitMeasurementTypes { get; } =
            new List<MeasurementTypeIdentifier>
            {
                MeasurementTypeIdentifierProvider.FilteredOrbitMeasurementIdentifier,
                MeasurementTypeIdentifierProvider.UnfilteredOrbitMeasurementIdentifier
            };
    }
}

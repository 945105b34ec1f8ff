using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
   /// <summary>
   /// Selection options for stored data; as an ILantariaCloneable it can be cloned, and CopyFrom copies
   /// another instance's settings into this one.
   /// </summary>
   public interface IDataSelectionOptions: IConfigurationNode, ILantariaCloneable
   {
      bool VariablesSelected { get; set; }
      bool SpectraSelected { get; set; }
      bool OrbitsSelected { get; set; }
      bool WaveformsSelected { get; set; }
      bool AlarmsAndEventsSelected { get; set; }
      /// <summary>
      /// When true, only SelectedDataEntities are taken into account rather than every entity of
      /// the selected kinds.
      /// </summary>
      bool OnlySelectedDataEntities { get; set; }
      List<IDataEntity> SelectedDataEntities { get; set; }
      ConfigurationView SelectedConfigurationView { get; set; }
      string FilterText { get; set; }
      bool ShowSelectedOnly { get; set; }
      /// <summary>
      /// Fully qualified because the namespace ConfigurationFilter has the same name as the type.
      /// </summary>
      ConfigurationFilter.ConfigurationFilter ConfigurationFilter { get; set; }

      void CopyFrom( IDataSelectionOptions dataSelectionOptions );
   }
}

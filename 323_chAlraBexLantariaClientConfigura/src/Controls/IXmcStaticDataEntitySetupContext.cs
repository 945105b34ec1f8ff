using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    public interface IXmcStaticDataEntitySetupContext
    {
        List<EnumerationItem<DataAndOutputType>> GetAvailableDataAndOutputTypes();

        DataAndOutputType GetDataAndOutputType(XmcStaticDataEntity entity);

        IEnumerable<AveragingType> GetValidAveragingTypes(DataAndOutputType dataAndOutputType, bool isFrequencyDomainExtraction);

        AveragingType GetAveragingType(XmcStaticDataEntity entity);

        void CheckAndUpdateEntity(XmcStaticDataEntity entity);

        void UpdateDataEntity(DataAndOutputType dataAndOutputType, AveragingType averagingType);

        string BuildAutomaticName(XmcStaticDataEntity entity);

        bool UseCustomFullDisplayValues(XmcStaticDataEntity entity);

        void SetUseCustomFullDisplayValue(XmcStaticDataEntity entity, bool value);
    }
}

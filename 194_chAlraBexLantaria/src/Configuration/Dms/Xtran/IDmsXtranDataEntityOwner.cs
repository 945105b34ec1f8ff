using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Interface for Dms Xtran Data Entity Owner
    /// </summary>
    public interface IDmsXtranDataEntityOwner : IConfigurationNode
    {
        /// <summary>
        /// Gets the amplitude output number
        /// </summary>
        int AmplitudeOutputNumber { get; }

        /// <summary>
        /// Gets the frequency output number
        /// </summary>
        int FrequencyOutputNumber { get; }

        /// <summary>
        /// Gets the phase output number
        /// </summary>
        int PhaseOutputNumber { get; }

        /// <summary>
        /// Gets the angle output number
        /// </summary>
        int AngleOutputNumber { get; }

        /// <summary>
        /// Gets the X output number
        /// </summary>
        int XOutputNumber { get; }

        /// <summary>
        /// Gets the Y output number
        /// </summary>
        int YOutputNumber { get; }

        /// <summary>
        /// Gets the processing block
        /// </summary>
        DmsXtranProcessingBlock ProcessingBlock { get; }

        /// <summary>
        /// Gets the data entities
        /// </summary>
        IEnumerable<DmsXtranStaticDataEntity> DataEntities { get; }

        /// <summary>
        /// Gets the output number text
        /// </summary>
        /// <param name="outputNumberGetter"></param>
        /// <returns></returns>
        string GetOutputNumberText(int outputNumberGetter);

        /// <summary>
        /// Gets the physical quantity
        /// </summary>
        /// <param name="outputNumber"></param>
        PhysicalQuantity GetPhysicalQuantity(int outputNumber);

        /// <summary>
        /// Get the measured data rectifier
        /// </summary>
        /// <param name="outputNumber"></param>
        Rectifier GetMeasuredDataRectifier(int outputNumber);

        /// <summary>
        /// Get the preferred data rectifier
        /// </summary>
        /// <param name="outputNumber"></param>
        Rectifier GetPreferredDataRectifier(int outputNumber);

        /// <summary>
        /// Gets the value of an XMSi register
        /// </summary>
        /// <param name="item"></param>
        /// <param name="outputNumber"></param>
        float GetValue(ILantariaStaticDataItem item, int outputNumber);

        /// <summary>
        /// Gets the default minimum full display value
        /// </summary>
        /// <param name="outputNumber"></param>
        PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber);

        /// <summary>
        /// Gets the default maximum full display value
        /// </summary>
        /// <param name="outputNumber"></param>
        PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber);

        /// <summary>
        /// Gets a point associated with the Xtran
        /// </summary>
        IPoint GetPoint();

        /// <summary>
        /// Check if the output number is available currently
        /// </summary>
        /// <param name="outputNumber"></param>
        bool IsCurrentlyAvailableOutputNumber(int outputNumber);

        /// <summary>
        /// Gets the currently available output numbers
        /// </summary>
        int[] GetCurrentlyAvailableOutputNumbers();

        /// <summary>
        /// Gets all the entities
        /// </summary>
        /// <param name="entities"></param>
        void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity;

        /// <summary>
        /// Gets the data entities linked by the given link
        /// </summary>
        /// <param name="link"></param>
        /// <param name="entities"></param>
        void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity;
    }
}

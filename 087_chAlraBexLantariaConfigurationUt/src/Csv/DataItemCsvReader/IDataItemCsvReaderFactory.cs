using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using JetBrains.Annotations;
using System;
using ch.AlraBex.Lantaria.Csv;

#nullable enable
namespace ch.AlraBex.Lantaria.Configuration.Utils.Csv.DataItemCsvReader
{
    /// <summary>
    /// Interface to implement a factory to parse zip archive and extract csv data from it.
    /// </summary>
    [PublicAPI]
    public interface IDataItemCsvReaderFactory
    {
        /// <summary>
        /// Check if the factory is applicable for this data entity.
        /// </summary>
        /// <param name="dataEntity"></param>
        /// <returns></returns>
        Boolean IsApplicable(DataEntity dataEntity);
		
        /// <summary>
        /// Gets all names of fields in the csv file
        /// </summary>
        /// <param name="dataEntity">Data entity for which names are reqested</param>
        /// <returns>List of names</returns>
        IEnumerable<CsvFieldDefinition> GetCsvFieldDefinition(DataEntity dataEntity);

        /// <summary>
        /// Try to create a list of <see cref="CsvResultInfo"/>
        /// </summary>
        /// <param name="dataEntity"></param>
        /// <param name="csvReader">Csv reader instance.</param>
        /// <param name="results">List of items.</param>
        /// <param name="timeStamp">Timestamp</param>
        /// <returns></returns>
        Boolean TryCreateDataItemFromCsv(DataEntity dataEntity, CsvWithDefinitionReader csvReader, ICollection<CsvResultInfo> results, DateTime timeStamp);

        /// <summary>
        /// Get the priority of the factory
        /// </summary>
        /// <returns></returns>
        Int32 GetFactoryPriority();
    }
}

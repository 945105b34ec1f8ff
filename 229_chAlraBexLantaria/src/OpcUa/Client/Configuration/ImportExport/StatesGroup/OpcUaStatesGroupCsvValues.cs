/*
 * Holds the values for one CSV row of a states-group export. Four header fields are written as
 * comment lines, and the group and state-entity columns are mapped by the writer onto its
 * definition.
 */
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup
{
    public class OpcUaStatesGroupCsvValues
    {
        public CsvWriteValue<string> HeaderVersion { get; set; }
        public CsvWriteValue<System.DateTime> HeaderDate { get; set; }
        public CsvWriteValue<int> HeaderRevision { get; set; }
        public CsvWriteValue<string> HeaderComputer { get; set; }

        /// <summary>
        /// A null property leaves that column out of the written row.
        /// </summary>
        public ICsvValue<string> StatesGroupName { get; set; }
        public ICsvValue<bool> StatesGroupIsDisable { get; set; }
        public ICsvValue<OpcUaTimestamping> StatesGroupTimestamping { get; set; }

        public ICsvValue<string> StateEntityName { get; set; }
        public ICsvValue<bool> StateEntityIsDisable { get; set; }
        public ICsvValue<string> StateEntityOpcNode { get; set; }
    }
}

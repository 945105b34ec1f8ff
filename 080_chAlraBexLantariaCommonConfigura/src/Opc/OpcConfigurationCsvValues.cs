/*
 * Holds the values of one CSV row, as filled in by OpcConfigurationCsvReader, plus header values
 * typed for writing.
 */
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Common.Configuration.Opc
{
   public class OpcConfigurationCsvValues
   {
      /// <summary>
      /// Header entries are CsvWriteValue, and the reader does not set them.
      /// </summary>
      public CsvWriteValue<string> HeaderVersion { get; set; }
      public CsvWriteValue<System.DateTime> HeaderDate { get; set; }
      public CsvWriteValue<int> HeaderRevision { get; set; }
      public CsvWriteValue<string> HeaderComputer { get; set; }

		/// <summary>
		/// Row values are ICsvValue so the reader can store CsvReadValue instances; it sets all of
		/// them to null at the end of input or after an invalid row.
		/// </summary>
		public ICsvValue<string> ProcessingBlockName { get; set; }
		public ICsvValue<bool> ProcessingBlockIsDisable { get; set; }
		public ICsvValue<System.TimeSpan> ProcessingBlockSynchronousUpdateRate { get; set; }
		public ICsvValue<OpcReadMode> ProcessingBlockReadMode { get; set; }

		public ICsvValue<string> DataEntityName { get; set; }
		public ICsvValue<bool> DataEntityIsDisable { get; set; }
		public ICsvValue<string> DataEntityOpcTag { get; set; }
		public ICsvValue<PhysicalQuantity> DataEntityPhysicalQuantity { get; set; }
		public ICsvValue<Unit> DataEntityUnit { get; set; }
		public ICsvValue<RectifierFamily> DataEntityQualifier { get; set; }
		public ICsvValue<float> DataEntityScaleFactor { get; set; }
		public ICsvValue<float> DataEntityOffset { get; set; }
		public ICsvValue<PhysicalValue> DataEntityMinFullDisplay { get; set; }
		public ICsvValue<PhysicalValue> DataEntityMaxFullDisplay { get; set; }
		public ICsvValue<bool> AlarmIsDisabled { get; set; }
		public ICsvValue<bool> AlarmIsEventGenerationDisabled { get; set; }
		public ICsvValue<Unit> AlarmUnit { get; set; }
		public ICsvValue<float[]> AlarmLimits { get; set; }
		public ICsvValue<SeverityLevel[]> AlarmSeverities { get; set; }
	}
}

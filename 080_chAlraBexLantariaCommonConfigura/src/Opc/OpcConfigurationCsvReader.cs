/*
 * Reads the OPC configuration CSV one row at a time and turns each row into typed values in
 * CsvValues. Read lets the base class read the line, then fetches every column through TryGetValue
 * by the SystemName of the matching field in the definition, combining all outcomes into
 * IsCurrentLineValid. The row's physical quantity is read first, because the unit, qualifier, full
 * display range and alarm unit columns are read only when it is present, after the reader has set
 * that quantity on their column definitions. GetDefinition hands the base class this same
 * definition instance, and on an invalid row or at the end every value is cleared to null.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Common.Configuration.Opc
{
   public class OpcConfigurationCsvReader : CsvWithDefinitionReader
   {
      /// <summary>
      /// Owned by this reader and changed during each Read, since per-row physical quantities and
      /// defaults are stored on its column definitions.
      /// </summary>
      private readonly OpcConfigurationCsvDefinition _definition;

      /// <summary>
      /// One instance is reused for every row: each Read overwrites its properties, so callers must
      /// take what they need before the next call.
      /// </summary>
      public OpcConfigurationCsvValues CsvValues { get; }

      public OpcConfigurationCsvDefinition Definition => this._definition;

      /// <summary>
      /// Set only when a line is read: true if the row is valid and at least one of the five alarm
      /// columns has a value.
      /// </summary>
      public bool IsAlarmExisting { get; private set; }

      public OpcConfigurationCsvReader(string filePath, char separator, Encoding encoding) : base(filePath, separator, encoding)
      {
         this._definition = new OpcConfigurationCsvDefinition();
         this.CsvValues = new OpcConfigurationCsvValues();
      }

      public override bool Read(ICollection<CsvResultInfo> results)
      {
         // The base read decides whether there is a line at all. Each &= below uses the
         // non-short-circuit operator, so TryGetValue still runs after an earlier column failed
         // and every column's problems are added to results.
         bool isLineRead = base.Read(results);
         if (isLineRead)
         {
            this.IsCurrentLineValid &= base.TryGetValue(this._definition.ProcessingBlockName.SystemName, out CsvReadValue<string> pbName, results);
            this.CsvValues.ProcessingBlockName = pbName;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.ProcessingBlockIsDisable.SystemName, out CsvReadValue<bool> pbState, results);
            this.CsvValues.ProcessingBlockIsDisable = pbState;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.ProcessingBlockSynchronousUpdateRate.SystemName, out CsvReadValue<TimeSpan> diffInterval, results);
            this.CsvValues.ProcessingBlockSynchronousUpdateRate = diffInterval;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.ProcessingBlockReadMode.SystemName, out CsvReadValue<OpcReadMode> pbReadMode, results);
            this.CsvValues.ProcessingBlockReadMode = pbReadMode;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityName.SystemName, out CsvReadValue<string> deName, results);
            this.CsvValues.DataEntityName = deName;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityIsDisable.SystemName, out CsvReadValue<bool> deState, results);
            this.CsvValues.DataEntityIsDisable = deState;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityOpcTag.SystemName, out CsvReadValue<string> deOpcTag, results);
            this.CsvValues.DataEntityOpcTag = deOpcTag;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityPhysicalQuantity.SystemName, out CsvReadValue<PhysicalQuantity> dePhysicalQuantity, results);
            this.CsvValues.DataEntityPhysicalQuantity = dePhysicalQuantity;

            // Declared here because they are assigned only after the quantity-dependent block, at
            // the end of the row.
            CsvReadValue<SeverityLevel[]> albarmSeverities;
            CsvReadValue<float[]> alarmLimits;
            // Unit and qualifier validation depend on the physical quantity, so it is written into
            // their column definitions before each TryGetValue. When no quantity value object was
            // produced, these columns and the full display range are not read.
            if (this.CsvValues.DataEntityPhysicalQuantity != null)
            {
               (this._definition.DataEntityUnit.ColumnDefinition as UnitCsvColumnDefinition).PhysicalQuantity = this.CsvValues.DataEntityPhysicalQuantity.Value;

               this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityUnit.SystemName, out CsvReadValue<Unit> deUnit, results);
               this.CsvValues.DataEntityUnit = deUnit;

               (this._definition.DataEntityQualifier.ColumnDefinition as QualifierCsvColumnDefinition).PhysicalQuantity = this.CsvValues.DataEntityPhysicalQuantity.Value;

               this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityQualifier.SystemName, out CsvReadValue<RectifierFamily> deQualifier, results);
               this.CsvValues.DataEntityQualifier = deQualifier;

               // Each full display range bound gets this row's quantity and a default in that
               // quantity's default unit: 0 for the minimum and 1 for the maximum.
               this._definition.DataEntityMinFullDisplay.PhysicalQuantity = this.CsvValues.DataEntityPhysicalQuantity.Value;
               CsvReadValue<PhysicalValue> fdrMin;
               this._definition.DataEntityMinFullDisplay.SetDefaultValue(new PhysicalValue(0, this.CsvValues.DataEntityPhysicalQuantity.Value.DefaultUnit, true));

               this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityMinFullDisplay.SystemName, out fdrMin, results);
               this.CsvValues.DataEntityMinFullDisplay = fdrMin;

               this._definition.DataEntityMaxFullDisplay.PhysicalQuantity = this.CsvValues.DataEntityPhysicalQuantity.Value;
               CsvReadValue<PhysicalValue> fdrMax;
               this._definition.DataEntityMaxFullDisplay.SetDefaultValue(new PhysicalValue(1, this.CsvValues.DataEntityPhysicalQuantity.Value.DefaultUnit, true));

               this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityMaxFullDisplay.SystemName, out fdrMax, results);
               this.CsvValues.DataEntityMaxFullDisplay = fdrMax;
            }

            // Scale factor and offset do not depend on the physical quantity and are read for
            // every row.
            this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityScaleFactor.SystemName, out CsvReadValue<float> scaleFactor, results);
            this.CsvValues.DataEntityScaleFactor = scaleFactor;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.DataEntityOffset.SystemName, out CsvReadValue<float> offset, results);
            this.CsvValues.DataEntityOffset = offset;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.AlarmIsDisabled.SystemName, out CsvReadValue<bool> alarmState, results);
            this.CsvValues.AlarmIsDisabled = alarmState;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.AlarmIsEventGenerationDisabled.SystemName, out CsvReadValue<bool> alarmEventGenerationState, results);
            this.CsvValues.AlarmIsEventGenerationDisabled = alarmEventGenerationState;

            // The alarm unit is checked against the same physical quantity, so it is read only
            // when one is present.
            if (this.CsvValues.DataEntityPhysicalQuantity != null)
            {
               (this._definition.AlarmUnit.ColumnDefinition as UnitCsvColumnDefinition).PhysicalQuantity = this.CsvValues.DataEntityPhysicalQuantity.Value;
               this.IsCurrentLineValid &= base.TryGetValue(this._definition.AlarmUnit.SystemName, out CsvReadValue<Unit> alarmUnit, results);
               this.CsvValues.AlarmUnit = alarmUnit;
            }

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.AlarmSeverities.SystemName, out albarmSeverities, results);
            this.CsvValues.AlarmSeverities = albarmSeverities;

            this.IsCurrentLineValid &= base.TryGetValue(this._definition.AlarmLimits.SystemName, out alarmLimits, results);
            this.CsvValues.AlarmLimits = alarmLimits;
            // Only IsValuePresent is consulted, so a row with any alarm column filled counts as
            // having an alarm, whatever the values are.
            this.IsAlarmExisting = this.IsCurrentLineValid && (this.CsvValues.AlarmIsDisabled.IsValuePresent || this.CsvValues.AlarmIsEventGenerationDisabled.IsValuePresent || this.CsvValues.AlarmUnit.IsValuePresent || this.CsvValues.AlarmSeverities.IsValuePresent || this.CsvValues.AlarmLimits.IsValuePresent);
         }
         // Clears every row value, so after the end of input or an invalid row callers find null
         // instead of a partly read row.
         if (!isLineRead || !this.IsCurrentLineValid)
         {
            this.CsvValues.ProcessingBlockName = null;
            this.CsvValues.ProcessingBlockIsDisable = null;
            this.CsvValues.ProcessingBlockSynchronousUpdateRate = null;
            this.CsvValues.ProcessingBlockReadMode = null;
            this.CsvValues.DataEntityName = null;
            this.CsvValues.DataEntityIsDisable = null;
            this.CsvValues.DataEntityOpcTag = null;
            this.CsvValues.DataEntityPhysicalQuantity = null;
            this.CsvValues.DataEntityUnit = null;
            this.CsvValues.DataEntityQualifier = null;
            this.CsvValues.DataEntityScaleFactor = null;
            this.CsvValues.DataEntityOffset = null;
            this.CsvValues.DataEntityMinFullDisplay = null;
            this.CsvValues.DataEntityMaxFullDisplay = null;
            this.CsvValues.AlarmIsDisabled = null;
            this.CsvValues.AlarmIsEventGenerationDisabled = null;
            this.CsvValues.AlarmUnit = null;
            this.CsvValues.AlarmSeverities = null;
            this.CsvValues.AlarmLimits = null;
         }
         // The return value only says whether a line was read; an invalid row still returns true,
         // so callers must check IsCurrentLineValid.
         return isLineRead;
      }

      /// <summary>
      /// The base class gets the same instance that Read mutates, so it sees the quantity and
      /// defaults set for the current row.
      /// </summary>
      protected override CsvDefinition GetDefinition()
      {
         return this._definition;
      }
   }
}

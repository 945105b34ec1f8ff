using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;

/// <summary>
/// Those classes reproduce the configuration definition. This definition is independent of XML or CSV (with values 
/// and definition we can write those)
/// The goal of those classes is to manage a file using a set of CsvFieldDefinitions.
/// - A file is composed by lines and lines by columns. For example:
///		Line: "-12;Temperature"
///		Column: "-12"
/// - A Csv field Definition is composed by one or serveral csv column Definition
/// - A file can on one or several CsvField
/// - A definition will define a set of fields for a given reason
/// - Values can be written and read using this definition
/// </summary>
namespace ch.AlraBex.Lantaria.Csv
{
	/// <summary>
	///   A strongly typed Field Definition for a field that contains a single column.
	/// </summary>
	/// <typeparam name="T">The type of the value we want to read from this csv field Definition.</typeparam>
	public class SimpleCsvFieldDefinition<T> : CsvFieldDefinition<T>
	{
		public CsvColumnDefinition<T> ColumnDefinition { get; }

		public SimpleCsvFieldDefinition(string fieldSystemName, CsvColumnDefinition<T> columnDefinition) : base(fieldSystemName)
		{
			if (columnDefinition == null)
			{
				throw new ArgumentNullException("columnDefinition");
			}

			// Register adds the column to the field's Columns, which is the order ToString and
			// TryParse use.
			ColumnDefinition = this.Register(columnDefinition);
		}

		public override bool IsDefaultValue(T value)
		{
			return Equals(ColumnDefinition.DefaultValue, value);
		}

		public override void SetDefaultValue(T value)
		{
			ColumnDefinition.DefaultValue = value;
		}

		public override string[] ToString(T value)
		{
			// Null becomes an empty cell without calling the column's formatter.
			return new[] { value == null ? "" : ColumnDefinition.ToString(value) };
		}

		protected override bool TryParse(string[] fileValues, bool[] isColumnExistingList, out T finalValue, out T readValue, ref bool isValuePresent,
			ICollection<CsvResultInfo> results, int lineNumber)
		{
			return ColumnDefinition.TryParse(fileValues[0], isColumnExistingList[0], out finalValue, out readValue, results, lineNumber);
		}
	}

	/// <summary>
	///   Custom csvField definition to read or write a physical value
	/// </summary>
	public class PhysicalValueCsvFieldDefinition : CsvFieldDefinition<PhysicalValue>
	{
		private readonly CsvColumnDefinition<float> _valueColumnDefinition;
		private readonly UnitCsvColumnDefinition _unitColumnDefinition;

		public PhysicalQuantity PhysicalQuantity
		{
			get { return _unitColumnDefinition.PhysicalQuantity; }
			set { _unitColumnDefinition.PhysicalQuantity = value; }
		}

		public PhysicalValueCsvFieldDefinition(string fieldSystemName, string valueFileColumnName, string unitFileColumnName,
			bool areColumnsMandatory) : base(fieldSystemName)
		{
			// The unit is registered first, so index 0 is the unit and index 1 the value in both
			// the file values and ToString.
			_unitColumnDefinition = Register(new UnitCsvColumnDefinition(unitFileColumnName, areColumnsMandatory));
			_valueColumnDefinition = Register(new CsvColumnDefinition<float>(valueFileColumnName, areColumnsMandatory, false, true, 0f));
		}

		public override bool IsDefaultValue(PhysicalValue value)
		{
			// Throws NullReferenceException when value is null.
			return Equals(value.Value, _valueColumnDefinition.DefaultValue) && Equals(value.Unit, _unitColumnDefinition.DefaultValue);
		}

		public override void SetDefaultValue(PhysicalValue value)
		{
			_valueColumnDefinition.DefaultValue = value.Value;
			_unitColumnDefinition.DefaultValue = value.Unit;
		}

		public override string[] ToString(PhysicalValue physicalValue)
		{
			return new[]
			{
				_unitColumnDefinition.ToString(physicalValue.Unit),
				_valueColumnDefinition.ToString(physicalValue.Value)
			};
		}

		protected override bool TryParse(string[] fileValues, bool[] isColumnExistingList, out PhysicalValue finalPhysicalValue,
			out PhysicalValue readPhysicalValue,
			ref bool isValuePresent,
			ICollection<CsvResultInfo> results, int rowNumber)
		{
			var parsingOk = _valueColumnDefinition.TryParse(fileValues[1], isColumnExistingList[1], out float finalValue,
				out float readValue, results, rowNumber);
			// Uses non-short-circuit & so the unit is still parsed and reported on after the value
			// fails.
			parsingOk = parsingOk & _unitColumnDefinition.TryParse(fileValues[0], isColumnExistingList[0], out Unit finalUnit,
				out Unit readUnit, results, rowNumber);
			// The final value is null whenever either part fails or no unit was produced.
			finalPhysicalValue = parsingOk && finalUnit != null
				? new PhysicalValue(finalValue, finalUnit, true)
				: null;
			// The read value only needs a unit, so it can exist even when parsing failed.
			readPhysicalValue = readUnit != null
				? new PhysicalValue(readValue, readUnit, true)
				: null;

			return parsingOk;
		}
	}

	/// <summary>
	///   Basic String field definition.
	/// </summary>
	public class StringCsvFieldDefinition : SimpleCsvFieldDefinition<string>
	{
		public StringCsvFieldDefinition(string fieldSystemName, string fileColumnName, bool isMandatory, bool isNullValid = true,
			string defaultValue = null, int? maxLength = null) : base(fieldSystemName,
			new StringCsvColumnDefinition(fileColumnName, isMandatory, isNullValid, defaultValue, maxLength))
		{
		}
	}
}

/*
 * Reads a CSV file row by row. On the first successful read, it compares the header's column names
 * with the definition's columns, ignoring case. Unknown columns are reported as warnings, and
 * absent ones as warnings or information. Callers then ask for typed values by field system name:
 * the reader gathers each column's raw text and presence flag, and the field definition parses
 * them into a CsvReadValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
	/// <summary>
	///   CSV reader that uses a definition to parse the file.
	///   Inherit from this class to add the typed methods to get the values from the
	///   definition, and a property to return the actual definition.
	/// </summary>
	public abstract class CsvWithDefinitionReader : CsvReader
	{
		/// <summary>
		/// Set after the first successful Read, so the header check runs only once per reader.
		/// </summary>
		private bool _columnsChecked;

		/// <summary>
		/// Gets a value indicating whether this instance is current line valid.
		/// </summary>
		public bool IsCurrentLineValid { get; protected set; }

		protected CsvWithDefinitionReader(string filePath, char separator = '\0', System.Text.Encoding encoding = null)
			: base(filePath, separator, encoding)
		{
		}

		protected abstract CsvDefinition GetDefinition();


		public override bool Read(ICollection<CsvResultInfo> results)
		{
			bool result = base.Read(results);

			if (result && !_columnsChecked)
			{
				int index = 0;
				// Lower-cased file column names of every column of every field, matched against
				// each header name below.
				var definitionColumns = GetDefinition().Fields.SelectMany(f => f.Columns.Select(c => c.FileColumnName.ToLower()))
					.ToArray();

				foreach (string columnName in ColumnNames)
				{
					if (!definitionColumns.Contains(columnName.ToLower()))
					{
						// index + 1 gives a 1-based position: the third header column is reported
						// as 3.
						results.Add(new CsvResultInfo(String.Format(CsvResource.UnrecognizedColumn, columnName, index + 1),
							Result.Warning));
					}

					index++;
				}

				foreach (CsvColumnDefinition columnDefinition in GetDefinition().Fields.SelectMany(f => f.Columns))
				{
					if (!ColumnNames.Select(cn => cn.ToLower()).Contains(columnDefinition.FileColumnName.ToLower()))
					{
						CsvResultInfo info;
						// A missing mandatory column is only a warning here; TryGetValue is what
						// later refuses to produce a value for it.
						if (columnDefinition.IsColumnMandatory)
						{
							info = new CsvResultInfo(CsvResource.MissingMandatoryColumn, Result.Warning, columnDefinition.FileColumnName);
						}
						else
						{
							info = columnDefinition.DefaultValueUsed
								? new CsvResultInfo(
									String.Format(CsvResource.MissingOptionalColumnUseDefaultValue, columnDefinition.DefaultValueToString),
									Result.Information,
									columnDefinition.FileColumnName)
								: new CsvResultInfo(CsvResource.MissingOptionalColumnDoNotUseDefaultValue, Result.Information,
									columnDefinition.FileColumnName);
						}
						results.Add(info);
					}
				}

				_columnsChecked = true;
			}

			// Reflects only the latest Read and is set even when that read returns false.
			IsCurrentLineValid = result;

			return result;
		}

		public bool TryGetValue<T>(string fieldSystemName, out CsvReadValue<T> getValue, ICollection<CsvResultInfo> results)
		{
			if (!GetDefinition().TryGetField(fieldSystemName, out CsvFieldDefinition fieldDefinition))
			{
				throw new ArgumentException("sytemName", EncryptedStrings.Get(45058));
			}

			try
			{
				// If the field was registered for another value type, this cast throws; the catch
				// below rethrows it as an ArgumentException.
				var typedField = (CsvFieldDefinition<T>)fieldDefinition;
				var data = new string[typedField.Columns.Length];
				var exist = new bool[typedField.Columns.Length];
				for (var i = 0; i < typedField.Columns.Length; i++)
				{
					CsvColumnDefinition columnDefinition = typedField.Columns[i];
					// The string overload reports whether the column exists in the file. An absent
					// optional column is still passed on, with its presence flag false, so the
					// field definition decides how to handle it.
					bool isColumnExisting = TryGetValue(columnDefinition.FileColumnName, out string readValue);
					if (!isColumnExisting && columnDefinition.IsColumnMandatory)
					{
						// Stops at the first missing mandatory column, without parsing and without
						// adding any result entry.
						getValue = CsvReadValue<T>.GetMissingColumn();
						return false;
					}

					data[i] = readValue;
					exist[i] = isColumnExisting;
				}

				// Both arrays follow the field's column order, which field definitions index by
				// position; for example, PhysicalValueCsvFieldDefinition reads the unit at 0 and
				// the value at 1.
				return typedField.TryParse(data, exist, out getValue, results, CurrentLineNumber);
			}
			catch (InvalidCastException)
			{
				throw new ArgumentException("The field asked is not matching the type T", EncryptedStrings.Get(45058));
			}
		}
	}
}

/*
 * Writes CSV lines laid out by a definition. The header lists every column of every field in
 * definition order. Each data line concatenates, field by field, the string arrays callers put in
 * FieldDefinitionToValuesDictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.Csv
{
	/// <summary>
	///   Sets of methods to generate the CSV file that correspond to a given CSV definition.
	///   Needs to be inherited to implement the type Write method.
	/// </summary>
	public abstract class CsvWithDefinitionWriter : CsvFileWriter
	{
		/// <summary>
		/// Keyed by field definition. Write reads this dictionary but never clears it, so values
		/// carry over into later lines until they are replaced.
		/// </summary>
		public Dictionary<CsvFieldDefinition, string[]> FieldDefinitionToValuesDictionary { get; set; }

		protected CsvWithDefinitionWriter(string filePath, string listSeparator, bool useQuoteForStrings,
			System.Text.Encoding encoding) : base(filePath, listSeparator, useQuoteForStrings, encoding)
		{
			FieldDefinitionToValuesDictionary = new Dictionary<CsvFieldDefinition, string[]>();
		}

		protected abstract CsvDefinition GetDefinition();

		public void WriteHeaderLine()
		{
			var headerLine = new List<string>();

			GetDefinition().Fields.SelectMany(field => field.Columns)
				.ForEach(column => { headerLine.Add(column.FileColumnName); });

			WriteLine(headerLine);
		}

		public virtual void Write()
		{
			var line = new List<string>();
			foreach (var fieldDefinition in GetDefinition().Fields)
			{
				if (!FieldDefinitionToValuesDictionary.TryGetValue(fieldDefinition, out string[] values))
				{
					// A field with no entry yields one null per column. Escape keeps nulls as null
					// and string.Join writes them as empty, so column positions stay aligned with
					// the header.
					values = new string[fieldDefinition.Columns.Count()];
				}

				line.AddRange(values);
			}

			WriteLine(line);
		}

		protected string[] ToString<T>(string fieldSystemName, T writeValues)
		{
			if (!GetDefinition().TryGetField(fieldSystemName, out CsvFieldDefinition fieldDefinition))
			{
				throw new ArgumentException("Field with the given system name is not part of the definition",
					"fieldSystemName");
			}

			try
			{
				// The cast fails when the field was declared for a different T, and that failure
				// is rethrown as an ArgumentException naming fieldSystemName.
				return ((CsvFieldDefinition<T>)fieldDefinition).ToString(writeValues);
			}
			catch (InvalidCastException)
			{
				throw new ArgumentException("The field asked is not matching the type T", "fieldSystemName");
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv.ColumnDefinitions
{
	/// <summary>
	///   A csv column with a value that might be mapped to something else when
	///   reading or writing the file.
	///   Allows to declare a type of the value (for instance an enum) that will be
	///   considered by the application and a string representation that is wanted
	///   to be represented in the CSV file.
	///   Example: BarkHaussen (MappingCsvColumnDefintion&lt;LantariaFilter&gt;)
	///     Enum value : FilterStates.On
	///     Readen in the CSV file as "YES"
	/// </summary>
	/// <typeparam name="T">The C# type that will be associated with this csv field.</typeparam>
	public class MappingCsvColumnDefinition<T> : CsvColumnDefinition<T>
	{
		private readonly List<Tuple<T, string>> m_mapping;

		public MappingCsvColumnDefinition(string fileColumnName, bool isColumnMandatory, List<Tuple<T, string>> mapping,
			bool isNullValid, T defaultValue = default(T)) : base(fileColumnName, isColumnMandatory, isNullValid,
			true, defaultValue)
		{
			m_mapping = mapping;
		}

		public override string ToString(T value)
		{
			// Returns the first entry with an equal value; later duplicates are never used for
			// writing.
			Tuple<T, string> map = m_mapping.FirstOrDefault(p => Equals(p.Item1, value));
			if (map != null)
			{
				return map.Item2;
			}

			// A value with no mapping cannot be written, and this throws.
			throw new NotSupportedException();
		}

		protected override bool TryParseValue(string inputValue, out T parsedValue,
			ICollection<CsvResultInfo> results, int rowNumber)
		{
			// Matching ignores case under the current culture, so "yes" and "YES" both map.
			Tuple<T, string> map = m_mapping.FirstOrDefault(p => string.Equals(p.Item2, inputValue,
				StringComparison.CurrentCultureIgnoreCase));
			if (map != null)
			{
				parsedValue = map.Item1;
				return true;
			}

			var resultInfo = new CsvResultInfo(
				String.Format(CsvResource.MappingCsvColumnDefinition_ErrorValueNotInRange, inputValue,
					string.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator, m_mapping.Select(p => p.Item2))),
				Result.Error, FileColumnName, rowNumber);

			results.Add(resultInfo);

			// On failure default(T) is returned and one error is added to results.
			parsedValue = default(T);
			return false;
		}
	}
}

/*
 * Wraps a value to be written; reading IsValuePresent throws NotSupportedException.
 */
using System;

namespace ch.AlraBex.Lantaria.Csv
{
	public sealed class CsvWriteValue<T> : ICsvValue<T>
	{
		public bool IsValuePresent
		{
			get { throw new NotSupportedException(); }
		}
		
		public T Value { get; private set; }

		public CsvWriteValue(T value)
		{
			Value = value;
		}
	}
}

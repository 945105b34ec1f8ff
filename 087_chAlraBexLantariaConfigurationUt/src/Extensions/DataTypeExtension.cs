/*
 * Sorts a DataType into a DataCategory by two fixed lists of members.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Extensions
{
	public static class DataTypeExtension
	{
		public static DataCategory GetCategory(this DataType me)
		{
			if (me == DataType.Scalar || me == DataType.Vector || me == DataType.Phasor || me == DataType.FrequencyLine || me == DataType.Cartesian || me == DataType.WaveformPoint)
			{
				return DataCategory.SinglePoint;
			}
			else if (me == DataType.Spectrum || me == DataType.Waveform || me == DataType.Orbit || me == DataType.Rotor)
			{
				return DataCategory.Collected;
			}

			// Any member missing from both lists lands here, so a new DataType member needs adding
			// to one of them.
			return DataCategory.Unknow;
		}
	}
}

using System;

namespace ch.AlraBex.Lantaria
{
	[Serializable]
	public struct Sensitivity : IEquatable<Sensitivity>
	{
		public float InputSensitivity { get; }

		public Unit InputSensitivityUnit { get; }

		public float OutputSensitivity { get; }

		public Unit OutputSensitivityUnit { get; }

		public bool IsValid => InputSensitivityUnit != null && OutputSensitivityUnit != null && !float.IsNaN(InputSensitivity) && !float.IsInfinity(InputSensitivity) && !float.IsNaN(OutputSensitivity) && !float.IsInfinity(OutputSensitivity) && InputSensitivity != 0f && OutputSensitivity != 0f;

		public Sensitivity(float inputSensitivity, Unit inputSensitivityUnit, float outputSensitivity, Unit outputSensitivityUnit)
		{
			InputSensitivity = inputSensitivity;
			InputSensitivityUnit = inputSensitivityUnit;
			OutputSensitivity = outputSensitivity;
			OutputSensitivityUnit = outputSensitivityUnit;
		}

		public bool Equals(Sensitivity other)
		{
			return InputSensitivity.Equals(other.InputSensitivity) && Equals(InputSensitivityUnit, other.InputSensitivityUnit) && OutputSensitivity.Equals(other.OutputSensitivity) && Equals(OutputSensitivityUnit, other.OutputSensitivityUnit);
		}

		public override bool Equals(object obj)
		{
			return obj is Sensitivity sensitivity && Equals(sensitivity);
		}

		public override int GetHashCode()
		{
			return InputSensitivity.GetHashCode() ^ (InputSensitivityUnit?.GetHashCode() ?? 0) ^ OutputSensitivity.GetHashCode() ^ (OutputSensitivityUnit?.GetHashCode() ?? 0);
		}

		public override string ToString()
		{
			return $"{OutputSensitivity} {OutputSensitivityUnit?.Symbol} / {InputSensitivity} {InputSensitivityUnit?.Symbol}";
		}

		public static bool operator ==(Sensitivity a, Sensitivity b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Sensitivity a, Sensitivity b)
		{
			return !a.Equals(b);
		}
	}
}

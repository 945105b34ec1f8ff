/*
 * Pairs a raw amplitude with the ScalarVariable whose name it reports and whose conversion it
 * shows in ToString.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public class ScalarValue : IFormulaValue
	{
		private readonly ScalarVariable _scalarVariable;

		/// <summary>
		/// Name is read through the variable, so setting the variable's Name changes it here too.
		/// </summary>
		public string Name => _scalarVariable.Name;

		public float Amplitude { get; set; }

		public ScalarValue(ScalarVariable scalarVariable, float amplitude)
		{
			_scalarVariable = scalarVariable;
			Amplitude = amplitude;
		}

		public override string ToString()
		{
			var convertedAmplitude = _scalarVariable.GetAmplitudeConvertedValue(Amplitude);

			return $"{convertedAmplitude}";
		}
	}
}

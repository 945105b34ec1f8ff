// Stand-in for the Zalveria signal library enumerations used by the project.
namespace Zalveria.Signal
{
	public enum TSignalWindowType
	{
		wtRectangular,
		wtHanning
	}

	public enum TSignalWindowMode
	{
		wmSymmetric,
		wmPeriodic,
		wmExternal
	}

	public enum TSpectrumMethod
	{
		smFFT
	}

	public enum TSpectrumType
	{
		spAmplitude,
		spPower
	}

	public enum TAveraging
	{
		averNone,
		averLinear
	}

	public enum TPipeState
	{
		psWaiting,
		psReady,
		psError
	}

	public enum TFilterType
	{
		ftLowpass,
		ftHighpass,
		ftBandpass
	}

	public enum TIirFrequencyTransform
	{
		tfBandpassAndBandstop
	}
}

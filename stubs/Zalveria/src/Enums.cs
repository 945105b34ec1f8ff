// Stand-in for the Zalveria signal library enumerations used by the project.
namespace Zalveria.Signal
{
	public enum TSignalWindowType
	{
		wtRectangular,
		wtHanning,
		wtHamming,
		wtFlatTop,
		wtBlackman,
		wtBlackmanHarris,
		swtHanning = wtHanning,
		Hann = wtHanning,
		Hamming = wtHamming,
		FlatTop = wtFlatTop
	}

	public enum TSignalWindowMode
	{
		wmSymmetric,
		wmPeriodic,
		wmExternal,
		swmPeriodic = wmPeriodic
	}

	public enum TSpectrumMethod
	{
		smFFT,
		FFT = smFFT
	}

	public enum TSpectrumType
	{
		spAmplitude,
		spPower,
		stFully = spAmplitude
	}

	public enum TAveraging
	{
		averNone,
		averLinear,
		atNone = averNone
	}

	public enum TPipeState
	{
		psWaiting,
		psReady,
		psError,
		psOk = psReady
	}

	public enum TFilterType
	{
		ftLowpass,
		ftHighpass,
		ftBandpass,
		ftHigh = ftHighpass
	}

	public enum TIirFrequencyTransform
	{
		tfBandpassAndBandstop,
		ftMirror
	}
}

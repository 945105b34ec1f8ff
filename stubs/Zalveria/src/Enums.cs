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
		wtKaiser,
		wtExponential,
		wtTriangular,
		swtHanning = wtHanning,
		Hann = wtHanning,
		Hamming = wtHamming,
		FlatTop = wtFlatTop,
		Rectangular = wtRectangular,
		Hanning = wtHanning,
		Blackmann = wtBlackman,
		Kaiser = wtKaiser,
		Exponential = wtExponential,
		Triangular = wtTriangular,
		wtNuttall,
		WinRectangular = wtRectangular,
		WinHanning = wtHanning,
		WinHamming = wtHamming,
		WinFlatTop = wtFlatTop,
		WinBlackman = wtBlackman,
		WinNuttall = wtNuttall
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
		FFT = smFFT,
		Fft = smFFT,
		Lctc
	}

	public enum TSpectrumType
	{
		spAmplitude,
		spPower,
		spRmsAmplitude,
		stFully = spAmplitude,
		Amplitude = spAmplitude,
		Simple = spAmplitude,
		Normal = spPower,
		PowerSpectrum = spPower,
		LinearAmplitude = spAmplitude,
		RmsAmplitude = spRmsAmplitude
	}

	public enum TAveraging
	{
		averNone,
		averLinear,
		averExponential,
		atNone = averNone,
		None = averNone,
		Exponential = averExponential,
		Averaging = averLinear,
		Recursive = averExponential
	}

	public enum TPipeState
	{
		psWaiting,
		psReady,
		psError,
		psOk = psReady,
		Ok = psReady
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

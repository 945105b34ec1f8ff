namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

internal enum DalneTorWorkingMode
{
    CloudAnalysis
}

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

internal enum LantariaOperationMode
{
    Configuration
}

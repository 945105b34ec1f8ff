namespace ch.AlraBex.Lantaria.TransferFunctions;

public interface ITransferFunctionDefaultInputParameters<in T> : ITransferFunctionDefaultInputParameters
    where T : ITransferFunctionInputParameters
{
    void SetDefaults(T parameters);
}

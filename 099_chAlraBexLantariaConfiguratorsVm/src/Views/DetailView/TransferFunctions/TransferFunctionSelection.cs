/*
 * Selects one of three transfer functions: current normal, current bad data, or voltage normal.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.DetailView.TransferFunctions;

public enum TransferFunctionSelection
{
    CurrentNormal,
    CurrentBadData,
    VoltageNormal,
}

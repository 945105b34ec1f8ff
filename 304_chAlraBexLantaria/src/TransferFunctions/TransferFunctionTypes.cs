/*
 * Holds the shared type identifiers. Each entry needs a matching registration in
 * TransferFunctionExecutionProvider, or the engine throws NotSupportedException for it.
 */
using System;

namespace ch.AlraBex.Lantaria.TransferFunctions
{
    public static class TransferFunctionTypes
    {
        public static TransferFunctionType LinearSignalConverter { get; } = new TransferFunctionType(new Guid("E8CB7D60-5E78-4FDA-B38D-DFE5DC36D0E7"), nameof(LinearSignalConverter));

        //Add new transfer functions here!!!
        public static TransferFunctionType GainConverter { get; } = new TransferFunctionType(new Guid("748f876d-5e43-47d7-844b-8c4bca499953"), nameof(GainConverter));
    }
}

/*
 * Holds the three shared severity instances used in results. Since equality goes by Id, any other
 * instance built with one of these Guids compares equal to it.
 */
using System;

namespace ch.AlraBex.Lantaria.TransferFunctions
{
    public static class TransferFunctionErrorLevels
    {
        public static TransferFunctionErrorLevel Error { get; }
            = new TransferFunctionErrorLevel(new Guid("37fe2895-e2d4-4a74-a067-f587b9443cea"), nameof(Error));

        public static TransferFunctionErrorLevel Warning { get; }
            = new TransferFunctionErrorLevel(new Guid("6B70ABC7-49BD-48FC-A4B3-948BCC1DB79B"), nameof(Warning));

        public static TransferFunctionErrorLevel Info { get; }
            = new TransferFunctionErrorLevel(new Guid("c6a70543-44ee-47f7-8151-73056c2bad55"), nameof(Info));
    }
}

/*
 * Byte constants for the global status of a version 1 message, where zero marks a request and one
 * marks success.
 */
namespace ch.AlraBex.Lantaria.Xnp.V1
{
    public static class XnpGlobalStatus
    {
        public const byte REQUEST = 0;
        public const byte SUCCESS = 1;
        public const byte FAILURE = 2;
        public const byte UNSUPPORTED_VERSION = 3;
        public const byte WRONG_DEVICE = 4;
        public const byte WRONG_SERVICE = 5;
        public const byte UNKNOWN_COMMAND = 6;
        public const byte UNSUPPORTED_COMMAND_VERSION = 7;
    }
}

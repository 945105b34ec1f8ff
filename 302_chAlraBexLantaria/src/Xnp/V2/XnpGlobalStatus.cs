/*
 * Holds integer status codes as constants in one static class, so callers can compare a received
 * status against these names. Every value is distinct, so a code matches at most one name. The
 * heading comments group the codes by meaning, not by numeric order.
 */
namespace ch.AlraBex.Lantaria.Xnp.V2
{
    public static class XnpGlobalStatus
    {
        //global status types
        public const int REQUEST                        = 0x0000;
        public const int SUCCESS                        = 0x0001;
        public const int FAILED                         = 0x0002;
        public const int UNSUPPORTED_VERSION            = 0x0003;
        public const int UNSUPPORTED_COMMAND		    = 0x0004;
        public const int INVALID_ARGUMENT               = 0x0005;
        public const int MODULE_LOCKED                  = 0x0006;

        public const int ALREADY_PAIRED					= 0x1001;
        public const int INVALID_CONFIGURATION 			= 0x1002;
        public const int CONFIGURATION_FILE_SIZE_TOO_BIG = 0x1003;

        /// <summary>
        /// 0x0080 stands apart from both the low 0x000x range and the 0x1xxx range, and no heading
        /// covers it.
        /// </summary>
        public const int PROCESSING                     = 0x0080;

        //no Sensor Configuration present
        public const int NOT_CONFIGURED					= 0x1004;

        //ACQ_STARTED globalStatus 
        public const int ACQ_STARTED					= 0x1008;
        public const int COND_MON_CFG_CPU_LOAD_TOO_HIGH	= 0x1009; 

        //error globalStatus
        public const int ACQ_NOT_STARTED		        = 0x1005;
        public const int NOT_PAIRED                     = 0x1006;
        /// <summary>
        /// 0x2001 is the only code in the 0x2xxx range; the rest of this error group uses 0x1005 to
        /// 0x1007.
        /// </summary>
        public const int DATA_NOT_AVAILABLE				= 0x2001; 
        public const int CRC_CHECK_FAILED				= 0x1007;

        //warning globalStatus
        public const int SUCCESS_NOT_RUNNING           = 0x100A;
        public const int SIGNATURE_CHECK_FAILED        = 0x100B;
        public const int ACTIVATION_PENDING            = 0x100C; 
        public const int MODULE_LOCKED_IN_FAILSAFE     = 0x100D; 
    }
}

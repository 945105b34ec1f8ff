/*
 * Turns raw Mpc4g2 device status values into localized display text. Operating-mode, error-class
 * and diagnostic state values are first translated through static lookup tables into enums and
 * numeric codes. Those codes then become strings through keyed lookups in the package's resource
 * set, with fixed fallback texts when a key is missing. Two entry points work on a DeviceStatus
 * directly. One lists its three application diagnostic values as "code - text" messages, and the
 * other builds help text for its operating mode that can embed the same diagnostics. The only
 * shared state is the static tables and one resource manager, filled at type initialization, so
 * calls need no set-up or order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.States;


using Mpc4g2Resx = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2;
using OperatingModeResx = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration.OperatingMode;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter
{
    /// <summary>
    /// Holds no state apart from its static tables; GetOperatingModeHelpText(DeviceStatus) is an
    /// extension method, so it can also be called as deviceStatus.GetOperatingModeHelpText().
    /// </summary>
    public static class DeviceStatusHelper
    {
        /// <summary>
        /// OxFFFFFFFF if no test result has been determined
        /// </summary>
        public const uint UNDEFINED_PROTECTION_TEST_VALUE = 0xFFFFFFFF;

        /// <summary>
        /// Resolves keys built at run time, such as DiagnosticCode_7 or ProtectionTestResult_2,
        /// from the same resource set whose typed properties supply the fallback texts; GetString
        /// returns null for a missing key, and every caller here turns that null into a fallback
        /// with ??.
        /// </summary>
        private static readonly ResourceManager _resourceManager = new(typeof(Mpc4g2Resx));

        /// <summary>
        /// Translates operating-mode state values into the enum that the help-text switch works on;
        /// a state value not present here makes the public mappers throw NotSupportedException
        /// rather than return null or Unknown.
        /// </summary>
        private static readonly Dictionary<ILantariaStateValue, Mpc4g2OperatingMode> _operatingModeMapping = new()
        {
            { Mpc4g2StatesDefinitionProvider.OperatingMode.Maintenance, Mpc4g2OperatingMode.Maintenance },
            { Mpc4g2StatesDefinitionProvider.OperatingMode.FailSafe, Mpc4g2OperatingMode.FailSafe },
            { Mpc4g2StatesDefinitionProvider.OperatingMode.PowerUp, Mpc4g2OperatingMode.PowerUp },
            { Mpc4g2StatesDefinitionProvider.OperatingMode.Recovery, Mpc4g2OperatingMode.Recovery },
            { Mpc4g2StatesDefinitionProvider.OperatingMode.Unknown, Mpc4g2OperatingMode.Unknown },
            { Mpc4g2StatesDefinitionProvider.OperatingMode.SafeOperational, Mpc4g2OperatingMode.SafeOperational },
        };

        /// <summary>
        /// Same role for error classes: only the four listed states map, and the help text only
        /// distinguishes them when the operating mode is FailSafe.
        /// </summary>
        private static readonly Dictionary<ILantariaStateValue, Mpc4g2ErrorClass> _errorClassMapping = new()
        {
            { Mpc4g2StatesDefinitionProvider.ErrorClass.Unknown, Mpc4g2ErrorClass.Unknown },
            { Mpc4g2StatesDefinitionProvider.ErrorClass.Fatal, Mpc4g2ErrorClass.Fatal },
            { Mpc4g2StatesDefinitionProvider.ErrorClass.Error, Mpc4g2ErrorClass.Error },
            { Mpc4g2StatesDefinitionProvider.ErrorClass.NoError, Mpc4g2ErrorClass.NoError },
        };

        /// <summary>
        /// Maps each DiagnosticBitN state to the number N, from 0 to 115, which later becomes the
        /// suffix of a DiagnosticCode_ resource key. Because 0 is filtered out when the diagnostic
        /// list is built, a DiagnosticBit0 state adds nothing to a list that also holds other
        /// flags.
        /// </summary>
        public static readonly Dictionary<ILantariaStateValue, uint> DiagnosticBitMapping = new()
        {
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit0, 0 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit1, 1 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit2, 2 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit3, 3 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit4, 4 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit5, 5 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit6, 6 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit7, 7 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit8, 8 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit9, 9 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit10, 10 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit11, 11 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit12, 12 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit13, 13 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit14, 14 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit15, 15 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit16, 16 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit17, 17 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit18, 18 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit19, 19 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit20, 20 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit21, 21 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit22, 22 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit23, 23 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit24, 24 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit25, 25 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit26, 26 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit27, 27 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit28, 28 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit29, 29 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit30, 30 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit31, 31 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit32, 32 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit33, 33 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit34, 34 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit35, 35 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit36, 36 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit37, 37 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit38, 38 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit39, 39 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit40, 40 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit41, 41 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit42, 42 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit43, 43 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit44, 44 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit45, 45 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit46, 46 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit47, 47 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit48, 48 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit49, 49 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit50, 50 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit51, 51 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit52, 52 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit53, 53 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit54, 54 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit55, 55 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit56, 56 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit57, 57 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit58, 58 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit59, 59 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit60, 60 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit61, 61 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit62, 62 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit63, 63 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit64, 64 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit65, 65 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit66, 66 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit67, 67 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit68, 68 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit69, 69 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit70, 70 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit71, 71 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit72, 72 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit73, 73 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit74, 74 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit75, 75 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit76, 76 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit77, 77 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit78, 78 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit79, 79 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit80, 80 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit81, 81 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit82, 82 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit83, 83 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit84, 84 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit85, 85 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit86, 86 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit87, 87 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit88, 88 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit89, 89 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit90, 90 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit91, 91 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit92, 92 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit93, 93 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit94, 94 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit95, 95 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit96, 96 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit97, 97 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit98, 98 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit99, 99 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit100, 100 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit101, 101 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit102, 102 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit103, 103 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit104, 104 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit105, 105 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit106, 106 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit107, 107 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit108, 108 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit109, 109 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit110, 110 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit111, 111 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit112, 112 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit113, 113 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit114, 114 },
            { Mpc4g2StatesDefinitionProvider.DiagnosticBitType.DiagnosticBit115, 115 },
        };

        /// <summary>
        /// Looks up DiagnosticCode_{diagnosticBit} in the current resource culture, e.g. 12 becomes
        /// key DiagnosticCode_12; a code with no resource entry yields the generic unknown-bit text
        /// instead of null. Gives the same result as GetDiagnosticFlagText.
        /// </summary>
        public static string GetMonitoringDiagnosticStatus(uint diagnosticBit)
        {
            return _resourceManager.GetString($"DiagnosticCode_{diagnosticBit}") ??
                   Mpc4g2Resx.DiagnosticBit_Unknown;
        }

        /// <summary>
        /// Returns a localized protection test result for a numeric result code. The all-ones
        /// sentinel is checked first so it gets the no-results text rather than a key lookup; any
        /// other value n is looked up as ProtectionTestResult_n, e.g. 3 gives
        /// ProtectionTestResult_3, and an unlisted code falls back to the unknown-code text.
        /// </summary>
        public static string GetProtectionTestText(uint statusProtectionTestTimeLastResult)
        {
            if (statusProtectionTestTimeLastResult == UNDEFINED_PROTECTION_TEST_VALUE)
            {
                return Mpc4g2Resx.ProtectionTestResult_NoResults;
            }

            return _resourceManager.GetString($"ProtectionTestResult_{statusProtectionTestTimeLastResult}") ??
                   Mpc4g2Resx.ProtectionTestResult_UnknownCode;
        }

        /// <summary>
        /// Builds "label : code - message" with the localized error-code label, e.g. code 5 and
        /// text X give "&lt;label&gt; : 5 - X". The code is formatted with the shared current
        /// culture, and statusMessage must not be null because ToString is called on it.
        /// </summary>
        public static string GetDiagnosticMessage(uint statusCode, string statusMessage)
        {
            return $"{Mpc4g2Resx.UnitStatus_ErrorCode} : {statusCode.ToString(LantariaCultureInfo.CurrentCulture)} - {statusMessage.ToString(LantariaCultureInfo.CurrentCulture)}";
        }

        /// <summary>
        /// Public entry for help text from raw state values. Any null argument returns null, so
        /// callers can pass states that are not yet known, while an empty diagnostic array is
        /// accepted. Every state must be in its mapping table, otherwise NotSupportedException is
        /// thrown, and all mapping finishes before any text is built.
        /// </summary>
        public static string GetOperatingModeHelpText(ILantariaStateValue operatingModeStateValue, ILantariaStateValue errorClassStateValue, ILantariaStateValue[] diagnosticFlagStateValues)
        {
            if (operatingModeStateValue is null || errorClassStateValue is null || diagnosticFlagStateValues is null)
            {
                return null;
            }

            if (!_operatingModeMapping.TryGetValue(operatingModeStateValue, out var operatingMode))
            {
                throw new NotSupportedException("Cannot map operating mode state to Device Status.");
            }

            if (!_errorClassMapping.TryGetValue(errorClassStateValue, out var errorClass))
            {
                throw new NotSupportedException("Cannot map error class state to Device Status.");
            }

            var diagnosticFlags = new List<uint>();

            // Each flag is translated in input order; duplicates and zeros are kept here and only
            // removed when the text is built, and a single unmapped flag aborts the whole call.
            foreach (var flagStateValue in diagnosticFlagStateValues)
            {
                if (!DiagnosticBitMapping.TryGetValue(flagStateValue, out var diagnosticFlag))
                {
                    throw new NotSupportedException("Cannot map diagnostic bits to Device Status.");
                }

                diagnosticFlags.Add(diagnosticFlag);
            }

            // The mapped enum values select the private overload, so this does not recurse into
            // itself.
            return GetOperatingModeHelpText(operatingMode, errorClass, diagnosticFlags.ToArray());
        }

        /// <summary>
        /// Maps an operating-mode state to its enum; null gives null, and a state missing from the
        /// table throws NotSupportedException instead of defaulting to Unknown.
        /// </summary>
        public static Mpc4g2OperatingMode? GetOperatingMode(ILantariaStateValue operatingModeStateValue)
        {
            if (operatingModeStateValue is null)
            {
                return null;
            }

            if (!_operatingModeMapping.TryGetValue(operatingModeStateValue, out var operatingMode))
            {
                throw new NotSupportedException("Cannot map operating mode state to Device Status.");
            }

            return operatingMode;
        }

        /// <summary>
        /// Maps an error-class state to its enum with the same rules: null gives null, an unmapped
        /// state throws.
        /// </summary>
        public static Mpc4g2ErrorClass? GetErrorClass(ILantariaStateValue errorClassStateValue)
        {
            if (errorClassStateValue is null)
            {
                return null;
            }

            if (!_errorClassMapping.TryGetValue(errorClassStateValue, out var errorClass))
            {
                throw new NotSupportedException("Cannot map error class state to Device Status.");
            }

            return errorClass;
        }

        /// <summary>
        /// Joins the diagnostics of the three application diagnostic values LvpAppDiag, SvpaAppDiag
        /// and SvpbAppDiag into one message list. For example, values 0, 4, 4 give a single entry
        /// for code 4, and if all three are 0 the result is the single message for code 0.
        /// </summary>
        public static string GetMachineryProtectionDiagnosticsText(DeviceStatus deviceStatus)
        {
            return GetProtectionDiagnosticsText(new[] { deviceStatus.LvpAppDiag, deviceStatus.SvpaAppDiag, deviceStatus.SvpbAppDiag });
        }

        /// <summary>
        /// Extension form for a DeviceStatus: its operating mode, error class and the same three
        /// diagnostic values go straight to the private enum-based overload, so no state-value
        /// mapping or null check happens on this path.
        /// </summary>
        public static string GetOperatingModeHelpText(this DeviceStatus deviceStatus)
        {
            return GetOperatingModeHelpText(deviceStatus.OperatingMode, deviceStatus.ErrorClass, new[] { deviceStatus.LvpAppDiag, deviceStatus.SvpaAppDiag, deviceStatus.SvpbAppDiag });
        }

        /// <summary>
        /// Same lookup as GetMonitoringDiagnosticStatus, used both for the protection messages and
        /// for the help-text diagnostic list.
        /// </summary>
        private static string GetDiagnosticFlagText(uint diagnosticFlag)
        {
            return _resourceManager.GetString($"DiagnosticCode_{diagnosticFlag}") ??
                   Mpc4g2Resx.DiagnosticBit_Unknown;
        }

        /// <summary>
        /// Chooses help text by operating mode. SafeOperational and Maintenance share the running
        /// text. Only FailSafe looks at the error class: it inserts the diagnostic list into the
        /// format string for Fatal or Error, and returns an empty string for NoError or Unknown.
        /// The Unknown mode also gives an empty string, while a value that is not a named enum
        /// member throws ArgumentOutOfRangeException.
        /// </summary>
        private static string GetOperatingModeHelpText(Mpc4g2OperatingMode operatingMode, Mpc4g2ErrorClass errorClass, IEnumerable<uint> diagnosticFlags)
        {
            switch (operatingMode)
            {
                case Mpc4g2OperatingMode.PowerUp:
                    return OperatingModeResx.HelpTextPowerUp;
                case Mpc4g2OperatingMode.SafeOperational:
                case Mpc4g2OperatingMode.Maintenance:
                    return OperatingModeResx.HelpTextRunning;
                case Mpc4g2OperatingMode.FailSafe:
                    switch (errorClass)
                    {
                        case Mpc4g2ErrorClass.Fatal:
                            // For example, flags 9, 0, 2 produce the texts for codes 2 and 9,
                            // comma-joined, placed into the format string's placeholder.
                            return string.Format(OperatingModeResx.HelpTextFailSafeFatalError, GetDiagnosticStatusText(diagnosticFlags));
                        case Mpc4g2ErrorClass.Error:
                            return string.Format(OperatingModeResx.HelpTextFailSafeError, GetDiagnosticStatusText(diagnosticFlags));
                        case Mpc4g2ErrorClass.NoError:
                        case Mpc4g2ErrorClass.Unknown:
                            return string.Empty;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                case Mpc4g2OperatingMode.Recovery:
                    return OperatingModeResx.HelpTextRecovery;
                case Mpc4g2OperatingMode.Unknown:
                    return string.Empty;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Pairs a code with its localized text, e.g. 4 gives "&lt;label&gt; : 4 - &lt;text of
        /// DiagnosticCode_4&gt;".
        /// </summary>
        private static string GetProtectionDiagnosticMessage(uint statusFlag)
        {
            return GetDiagnosticMessage(statusFlag, GetDiagnosticFlagText(statusFlag));
        }

        /// <summary>
        /// Takes the numeric code values themselves, not bit positions: each distinct nonzero value
        /// becomes one message.
        /// </summary>
        private static string GetProtectionDiagnosticsText(IEnumerable<uint> deviceStatuses)
        {
            // Only one occurrence of each status. Only check for non null status. Order to notify them always in the same order, sorted by ascending flag.
            var protectionDiagnostics = deviceStatuses.Distinct().Where(status => status != 0).OrderBy(status => status).ToArray();

            // When every value was 0 or the input was empty, the array is empty, so a single
            // message for code 0 is returned rather than an empty string; otherwise the messages
            // are comma-joined in ascending code order.
            return !protectionDiagnostics.Any()
                ? GetProtectionDiagnosticMessage(0)
                : string.Join(", ", protectionDiagnostics.Select(GetProtectionDiagnosticMessage));
        }

        /// <summary>
        /// Builds the list embedded in the FailSafe help text: distinct nonzero codes in ascending
        /// order, each turned into its plain text without the code number.
        /// </summary>
        private static string GetDiagnosticStatusText(IEnumerable<uint> diagnosticFlags)
        {
            uint[] errorFlags = diagnosticFlags.Distinct().Where(flag => flag != 0).OrderBy(flag => flag).ToArray();

            // Duplicate texts are also removed after lookup, so codes that fall back to the same
            // unknown-bit text appear once. For example, codes 3 and 200 with no
            // DiagnosticCode_200 entry give "<text 3>, <unknown text>". If 200 and 201 are both
            // missing, the unknown text appears only once. With no nonzero code, the text for code
            // 0 is returned.
            return !errorFlags.Any()
                ? GetDiagnosticFlagText(0)
                : string.Join(", ", errorFlags.Select(GetDiagnosticFlagText).Distinct());
        }
    }
}

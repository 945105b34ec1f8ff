/*
 * Builds a fixed, in-memory catalogue of signal conditioners and their configuration options, and
 * exposes lookup by Guid. Each ConditionerOption property is built from an Id, a flag, a set of
 * LinearSignalConverterDefaultParameters and a compatible-transducer array. The IPC options also
 * carry per-transducer sensitivity tuples and a unit array, which every other option leaves null.
 * Each Conditioner property then bundles a group of those options with a translation, a module
 * class name, a supply range and an optional hints record. Static initialisers run in textual
 * order, so every option exists before the conditioner that lists it. The static constructor runs
 * last and indexes every conditioner, and the options each one yields, into two dictionaries keyed
 * by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Sensors;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
    /// <summary>
    /// Static, so the catalogue exists once per process and is built on first access to any member.
    /// If that build throws, for example on malformed Guid text or a repeated Id, the runtime
    /// reports a TypeInitializationException. The class then stays unusable for the rest of the
    /// process. The two dictionaries below are filled only by the static constructor. No shown code
    /// changes them afterwards, so lookups always see the same set of entries.
    /// </summary>
    public static class Conditioners
    {
        /// <summary>
        /// Key: ConditionerId, value: Conditioner
        /// </summary>
        private static readonly Dictionary<Guid, Conditioner> _conditioners = new();

        /// <summary>
        /// Key: OptionId, value: ConditionerOption
        /// </summary>
        private static readonly Dictionary<Guid, ConditionerOption> _conditionerOptions = new();

        /// <summary>
        /// Charge-input current option. Its default converter maps 1 PicoCoulomb to 10 Microampere,
        /// around a 12 mA point inside a 7 to 17 mA window. 12 is the midpoint, (7 + 17) / 2, which
        /// leaves 5 mA on either side. Dividing that 5 mA by the 10 µA output side gives 500 units
        /// of 1 pC each way. The true flag is shared by every IPC704 and IPC707 option, while all
        /// IVC632, IQS and ILS options pass false. The compatible array and the tuple array name
        /// the same eleven transducers in the same order, so keep both in step when adding one.
        /// </summary>
        public static ConditionerOption Ipc704B01B07B09Option { get; } = new ConditionerOption(
            new Guid("3FE74016-90E4-435c-8BFE-1B1012663E27"),
            true,
            #region Ipc704B01B07B09ConditionerOption
            /* Linear signal conversion for 10 to 1000 um/s (0.4 to 39.4 ips) */
            new LinearSignalConverterDefaultParameters(
                "IPC704-Velocity",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 10, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(7, 17, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Ca134,
                Transducers.Ca202,
                Transducers.Ca280,
                Transducers.Ca306,
                Transducers.Ca901,
                Transducers.Cp103,
                Transducers.Cp211,
                Transducers.Cp216,
                Transducers.Cp235,
                Transducers.Cp502,
                Transducers.Cp505,
            },
            new(Transducer, TransducerOption, Sensitivity, Sensitivity)[]
            {
                #region Ipc704B01B07B09CompatibleTransducerOptions

                /* For Ca134, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Ca134,
                    Transducers.Ca134SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca202, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Ca202,
                    Transducers.Ca202SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca280, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Ca280,
                    Transducers.Ca280SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca306, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Ca306,
                    Transducers.Ca306SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca901, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Ca901,
                    Transducers.Ca901SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp103, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Cp103,
                    Transducers.Cp103SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp211, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Cp211,
                    Transducers.Cp211SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp216, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Cp216,
                    Transducers.Cp216SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp235, conversion from 100 to 1 PicoCoulomb is needed */
                (
                    Transducers.Cp235,
                    Transducers.Cp235SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp502, conversion from 100 to 0.2 PicoCoulomb is needed */
                (
                    Transducers.Cp502,
                    Transducers.Cp502SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(0.2f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp505, conversion from 100 to 0.2 PicoCoulomb is needed */
                (
                    Transducers.Cp505,
                    Transducers.Cp505SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new Sensitivity(0.2f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.FreeFall,
                SystemUnitsProvider.Units.Millibar,
                SystemUnitsProvider.Units.Psi
            });

        /// <summary>
        /// Voltage counterpart of the option above, with the same compatible transducers, tuple
        /// layout and unit array. The converter here is 1 PicoCoulomb to 5 Millivolt, centred on
        /// 7.5 V within 2.5 to 12.5 V. The midpoint check is (2.5 + 12.5) / 2 = 7.5, which gives a
        /// 5 V half-span; 5 V over 5 mV is 1000 units of 1 pC either side. The tuples repeat the
        /// current option's pattern with Millivolt in place of Microampere. That includes the 0.2
        /// second sensitivity for Cp502 and Cp505, where the other nine use 1. The Guid must differ
        /// from every other option Id, because the static constructor adds each one to a single
        /// dictionary.
        /// </summary>
        public static ConditionerOption Ipc704B02B08B10Option { get; } = new ConditionerOption(
            new Guid("D9A77275-7AD5-475e-B299-A6E7C17090DD"),
            true,
            #region Ipc704B02B08B10ConditionerOption
            /* Linear signal conversion for 10 to 1000 um/s (0.4 to 39.4 ips) */
            new LinearSignalConverterDefaultParameters(
                "IPC704-Velocity",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 5, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(7.5f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(2.5f, 12.5f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Ca134,
                Transducers.Ca202,
                Transducers.Ca280,
                Transducers.Ca306,
                Transducers.Ca901,
                Transducers.Cp103,
                Transducers.Cp211,
                Transducers.Cp216,
                Transducers.Cp235,
                Transducers.Cp502,
                Transducers.Cp505,
            },
            new(Transducer, TransducerOption, Sensitivity, Sensitivity)[]
            {
                #region Ipc704B02B08B10CompatibleTransducerOptions

                /* For Ca134, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Ca134,
                    Transducers.Ca134SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Ca202,
                    Transducers.Ca202SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Ca280,
                    Transducers.Ca280SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Ca306,
                    Transducers.Ca306SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Ca901,
                    Transducers.Ca901SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp103, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Cp103,
                    Transducers.Cp103SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp211, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Cp211,
                    Transducers.Cp211SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp216, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Cp216,
                    Transducers.Cp216SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp235, conversion from 100 PicoCoulomb to 1 Millivolt is needed */
                (
                    Transducers.Cp235,
                    Transducers.Cp235SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp502, conversion from 100 PicoCoulomb to 0.2 Millivolt is needed */
                (
                    Transducers.Cp502,
                    Transducers.Cp502SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(0.2f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp505, conversion from 100 PicoCoulomb to 0.2 Millivolt is needed */
                (
                    Transducers.Cp505,
                    Transducers.Cp505SingleOption,
                    new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new Sensitivity(0.2f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.FreeFall,
                SystemUnitsProvider.Units.Millibar,
                SystemUnitsProvider.Units.Psi
            });

        /// <summary>
        /// Velocity option for the five Ca Velocity transducers, against eleven in the charge
        /// options. Its converter input unit is PicoCoulombSecond with an output side of 980.665
        /// Microampere. It uses the same 12 mA point and 7 to 17 mA window as the current charge
        /// option. Each tuple pairs a Velocity transducer with the same SingleOption member that
        /// the charge options pair with the plain transducer. A change to, for example,
        /// Transducers.Ca134SingleOption therefore reaches both kinds of option. The unit array
        /// switches to MillimeterPerSecond and InchPerSecond. The target-typed new(...) calls build
        /// the same Guid and Sensitivity types that the other options spell out in full.
        /// </summary>
        public static ConditionerOption Ipc704B03B05Option { get; } = new(
            new("3B13F909-319B-465c-82B2-5DBF5EB0A522"),
            true,
            #region Ipc704B03B05ConditionerOption
            /* Linear signal conversion for 0.254 to 25.4 mm/s (10 to 1000 mips) */
            new LinearSignalConverterDefaultParameters(
                "IPC704-VelocityTachometer",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulombSecond, 980.665f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(7, 17, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Ca134Velocity,
                Transducers.Ca202Velocity,
                Transducers.Ca280Velocity,
                Transducers.Ca306Velocity,
                Transducers.Ca901Velocity,
            },
            new(Transducer, TransducerOption, Sensitivity, Sensitivity)[]
            {
                #region Ipc704B03B05CompatibleTransducerOptions

                // For Ca134Velocity, conversion from 100 to 1 PicoCoulomb is needed
                (
                    Transducers.Ca134Velocity,
                    Transducers.Ca134SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                // For Ca202Velocity, conversion from 100 to 1 PicoCoulomb is needed
                (
                    Transducers.Ca202Velocity,
                    Transducers.Ca202SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                // For Ca280Velocity, conversion from 100 to 1 PicoCoulomb is needed
                (
                    Transducers.Ca280Velocity,
                    Transducers.Ca280SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                // For Ca306Velocity, conversion from 100 to 1 PicoCoulomb is needed
                (
                    Transducers.Ca306Velocity,
                    Transducers.Ca306SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                // For Ca901Velocity, conversion from 100 to 1 PicoCoulomb is needed
                (
                    Transducers.Ca901Velocity,
                    Transducers.Ca901SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.MillimeterPerSecond,
                SystemUnitsProvider.Units.InchPerSecond
            });

        /// <summary>
        /// Voltage form of the velocity option, with the same five Velocity transducers and the
        /// mm/s and in/s unit array. The converter is 1 PicoCoulombSecond to 980.665 Millivolt,
        /// with a default of 7.5 V inside 2.5 to 12.5 V. That is the same midpoint-centred 10 V
        /// window as the voltage charge option. All five tuples keep 100 PicoCoulomb to 1 Millivolt
        /// as the first sensitivity and 1 to 1 as the second. No entry here uses the 0.2 value that
        /// the charge options give Cp502 and Cp505. Ipc704 lists this as the last of its four
        /// options.
        /// </summary>
        public static ConditionerOption Ipc704B04B06Option { get; } = new ConditionerOption(
            new Guid("5AE483B0-5E40-4800-ABC5-41CAB6340E10"),
            true,
            #region Ipc704B04B06ConditionerOption
            /* Linear signal conversion for 0.254 to 25.4 mm/s (10 to 1000 mips) */
            new LinearSignalConverterDefaultParameters(
                "IPC704-VelocityTachometer",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulombSecond, 980.665f, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(7.5f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(2.5f, 12.5f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Ca134Velocity,
                Transducers.Ca202Velocity,
                Transducers.Ca280Velocity,
                Transducers.Ca306Velocity,
                Transducers.Ca901Velocity,
            },
            new(Transducer, TransducerOption, Sensitivity, Sensitivity)[]
            {
                #region Ipc704B04B06CompatibleTransducerOptions

                // For Ca134Velocity, conversion from 100 PicoCoulomb to 1 Millivolt is needed
                (
                    Transducers.Ca134Velocity,
                    Transducers.Ca134SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                // For Ca202Velocity, conversion from 100 PicoCoulomb to 1 Millivolt is needed
                (
                    Transducers.Ca202Velocity,
                    Transducers.Ca202SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                // For Ca280Velocity, conversion from 100 PicoCoulomb to 1 Millivolt is needed
                (
                    Transducers.Ca280Velocity,
                    Transducers.Ca280SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                // For Ca306Velocity, conversion from 100 PicoCoulomb to 1 Millivolt is needed
                (
                    Transducers.Ca306Velocity,
                    Transducers.Ca306SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                // For Ca901Velocity, conversion from 100 PicoCoulomb to 1 Millivolt is needed
                (
                    Transducers.Ca901Velocity,
                    Transducers.Ca901SingleOption,
                    new(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt),
                    new(1, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.MillimeterPerSecond,
                SystemUnitsProvider.Units.InchPerSecond
            });

        /// <summary>
        /// First IPC707 option, listed by the Ipc707 conditioner. Its converter values match
        /// Ipc704B01B07B09Option: 1 pC to 10 µA, with 12 mA inside 7 to 17 mA. Only the name string
        /// and the Guid differ. The tuple array is written as new[] without an explicit element
        /// type, so the compiler infers the element type from the entries. All entries must
        /// therefore keep the same four-member tuple shape, or the array no longer compiles. Every
        /// second sensitivity here is 0.09090909, which is 1/11 cut to eight decimals and stored as
        /// a float. It replaces the 1 and 0.2 used in the IPC704 tuples.
        /// </summary>
        public static ConditionerOption Ipc707B1D1Option { get; } = new ConditionerOption(
            new Guid("aa5da5f2-4cd9-4884-80c0-cd2b82b1d1d1"),
            true,
            #region Ipc704B02B08B10ConditionerOption

            /* Linear signal conversion for 10 to 1000 um/s (0.4 to 39.4 ips) */
            new LinearSignalConverterDefaultParameters(
                "IPC707-Velocity-Ib1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 10, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(7, 17, SystemUnitsProvider.Units.Milliampere)),

            #endregion

            new[]
            {
                Transducers.Ca134,
                Transducers.Ca202,
                Transducers.Ca280,
                Transducers.Ca306,
                Transducers.Ca901,
                Transducers.Cp103,
                Transducers.Cp211,
                Transducers.Cp216,
                Transducers.Cp235,
                Transducers.Cp502,
                Transducers.Cp505,
            },
            new[]
            {
                #region Ipc707B1D1CompatibleTransducerOptions

                /* For Ca134, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed 
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=7.9e-11 / (1e-3+12.1e-6) = 78.666316065257562120179789224612e-9) */
                (
                    Transducers.Ca134, Transducers.Ca134SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=10.3e-12 / (1e-3+12.1e-6) = 10.262127252047209818294529972162e-9) */
                (
                    Transducers.Ca202, Transducers.Ca202SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=98.4e-12 / (1e-3+12.1e-6) = 97.764075123006987176673964528312e-9) */
                (
                    Transducers.Ca280, Transducers.Ca280SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=11.0e-12 / (1e-3+12.1e-6) = 10.957635980164290595300816551363e-9) */
                (
                    Transducers.Ca306, Transducers.Ca306SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=7.7e-11 / (1e-3+12.1e-6) = 76.685485861152908931176571678184e-9) */
                (
                    Transducers.Ca901, Transducers.Ca901SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp103, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=31.0e-11 / (1e-3+12.1e-6) = 3.0829324238113601598417260703134e-9) */
                (
                    Transducers.Cp103, Transducers.Cp103SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp211, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=31.0e-11 / (1e-3+12.1e-6) = 3.0829324238113601598417260703134e-9) */
                (
                    Transducers.Cp211, Transducers.Cp211SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp216, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=30.9e-11 / (1e-3+12.1e-6) = 3.0732311766051922851214748819953e-9) */
                (
                    Transducers.Cp216, Transducers.Cp216SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp235, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=96.0e-11 / (1e-3+12.1e-6) = 9.5481745106164709239033905485781e-9) */
                (
                    Transducers.Cp235, Transducers.Cp235SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp502, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=15.4e-11 / (1e-3+12.1e-6) = 15.316301980000398056196214212204e-9) */
                (
                    Transducers.Cp502, Transducers.Cp502SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp505, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=15.4e-11 / (1e-3+12.1e-6) = 15.316301980000398056196214212204e-9) */
                (
                    Transducers.Cp505, Transducers.Cp505SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.FreeFall,
                SystemUnitsProvider.Units.Millibar,
                SystemUnitsProvider.Units.Psi
            }
        );
        /// <summary>
        /// Voltage charge option of the Ipc707 conditioner: 1 pC to 5 mV, with a default of 7 V
        /// inside 2 to 12 V. Compared with Ipc704B02B08B10Option, the window sits 0.5 V lower at
        /// both ends and at the midpoint, since (2 + 12) / 2 = 7. The tuples use Millivolt
        /// throughout. All eleven transducers get the same 0.09090909 second sensitivity, so Cp502
        /// and Cp505 have no separate value here, unlike in IPC704. The FreeFall, Millibar and Psi
        /// unit array matches every other charge option in the class.
        /// </summary>
        public static ConditionerOption Ipc707B1D2Option { get; } = new ConditionerOption(
            new Guid("682562e1-8122-4df6-aa54-abb35d059cbb"),
            true,
            #region Ipc704B02B08B10ConditionerOption

            /* Linear signal conversion for 10 to 1000 um/s (0.4 to 39.4 ips) */
            new LinearSignalConverterDefaultParameters(
                "IPC707-Velocity-Vb1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 5, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(7, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(2, 12, SystemUnitsProvider.Units.Volt)),

            #endregion

            new[]
            {
                Transducers.Ca134,
                Transducers.Ca202,
                Transducers.Ca280,
                Transducers.Ca306,
                Transducers.Ca901,
                Transducers.Cp103,
                Transducers.Cp211,
                Transducers.Cp216,
                Transducers.Cp235,
                Transducers.Cp502,
                Transducers.Cp505,
            },
            new[]
            {
                #region Ipc707B1D2CompatibleTransducerOptions

                /* For Ca134, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca134, Transducers.Ca134SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca202, Transducers.Ca202SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca280, Transducers.Ca280SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca306, Transducers.Ca306SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca901, Transducers.Ca901SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp103, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp103, Transducers.Cp103SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp211, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp211, Transducers.Cp211SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp216, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp216, Transducers.Cp216SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp235, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp235, Transducers.Cp235SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp502, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp502, Transducers.Cp502SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp505, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp505, Transducers.Cp505SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.FreeFall,
                SystemUnitsProvider.Units.Millibar,
                SystemUnitsProvider.Units.Psi
            });

        /// <summary>
        /// Velocity option with current output for the Ipc707 conditioner, built like
        /// Ipc704B03B05Option. It uses 1 PicoCoulombSecond to 980.665 µA, 12 mA inside 7 to 17 mA,
        /// the five Velocity transducers and mm/s and in/s units. The tuples differ from the IPC704
        /// version only in the second sensitivity: 0.09090909 where IPC704 uses 1. Each tuple still
        /// pairs a Velocity transducer with the plain transducer's SingleOption member. This Guid
        /// has to stay distinct from the other option Ids, because the static constructor's Add
        /// rejects a repeat.
        /// </summary>
        public static ConditionerOption Ipc707B1D3Option { get; } = new ConditionerOption(
            new Guid("351f5c0a-2f84-453f-5f27-5c9b75be64e4"),
            true,
            #region Ipc704B03B05ConditionerOption

            /* Linear signal conversion for 0.254 to 25.4 mm/s (10 to 1000 mips) */
            new LinearSignalConverterDefaultParameters(
                "IPC707-VelocityTachometer-Ib1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulombSecond, 980.665f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(7, 17, SystemUnitsProvider.Units.Milliampere)),

            #endregion

            new[]
            {
                Transducers.Ca134Velocity,
                Transducers.Ca202Velocity,
                Transducers.Ca280Velocity,
                Transducers.Ca306Velocity,
                Transducers.Ca901Velocity,
            },
            new[]
            {
                #region Ipc707B1D3CompatibleTransducerOptions

                /* For Ca134, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                     Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=7.9e-11 / (1e-3+12.1e-6) = 78.666316065257562120179789224612e-9) */
                (
                    Transducers.Ca134Velocity, Transducers.Ca134SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=10.3e-12 / (1e-3+12.1e-6) = 10.262127252047209818294529972162e-9). */
                (
                    Transducers.Ca202Velocity, Transducers.Ca202SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=98.4e-12 / (1e-3+12.1e-6) = 97.764075123006987176673964528312e-9). */
                (
                    Transducers.Ca280Velocity, Transducers.Ca280SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=11.0e-12 / (1e-3+12.1e-6) = 10.957635980164290595300816551363e-9). */
                (
                    Transducers.Ca306Velocity, Transducers.Ca306SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=7.7e-11 / (1e-3+12.1e-6) = 76.685485861152908931176571678184e-9). */
                (
                    Transducers.Ca901Velocity, Transducers.Ca901SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.MillimeterPerSecond,
                SystemUnitsProvider.Units.InchPerSecond
            });

        /// <summary>
        /// Voltage velocity option of the Ipc707 conditioner: 1 PicoCoulombSecond to 980.665 mV,
        /// with a default of 7 V inside 2 to 12 V. This follows the 2 to 12 V window of
        /// Ipc707B1D2Option rather than the 2.5 to 12.5 V of IPC704. Its Guid differs from
        /// Ipc707B2D4Option's only in the last hex digit. Any copy of this block needs a fresh
        /// Guid, since a repeated Id makes the static constructor's dictionary Add throw during
        /// type initialisation.
        /// </summary>
        public static ConditionerOption Ipc707B1D4Option { get; } = new ConditionerOption(
            new Guid("2b12243c-2b12-4239-b6f1-b3363af42830"),
            true,
            #region Ipc704B04B06ConditionerOption

            /* Linear signal conversion for 0.254 to 25.4 mm/s (10 to 1000 mips) */
            new LinearSignalConverterDefaultParameters(
                "IPC707-VelocityTachometer-Vb1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulombSecond, 980.665f, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(7, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(2, 12, SystemUnitsProvider.Units.Volt)),

            #endregion
            new[]
            {
                Transducers.Ca134Velocity,
                Transducers.Ca202Velocity,
                Transducers.Ca280Velocity,
                Transducers.Ca306Velocity,
                Transducers.Ca901Velocity,
            },
            new[]
            {
                #region Ipc707B1D4CompatibleTransducerOptions

                /* For Ca134, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca134Velocity, Transducers.Ca134SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca202Velocity, Transducers.Ca202SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca280Velocity, Transducers.Ca280SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca306Velocity, Transducers.Ca306SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca901Velocity, Transducers.Ca901SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.MillimeterPerSecond,
                SystemUnitsProvider.Units.InchPerSecond
            });

        /// <summary>
        /// First option of the Ipc707Sil conditioner. It keeps the B1D1 sensitivity of 1 pC to 10
        /// µA and the same eleven transducers and tuples. The window moves up by 1 mA, to a default
        /// of 13 mA inside 8 to 18 mA, and stays centred because (8 + 18) / 2 = 13. All four B2
        /// options follow this pattern. Each current or voltage window sits one unit above its B1
        /// counterpart, while sensitivities, transducer arrays and tuple lists stay the same.
        /// </summary>
        public static ConditionerOption Ipc707B2D1Option { get; } = new ConditionerOption(
            new Guid("a3e55239-4fff-40a1-8c3f-417a0a187300"),
            true,
            #region Ipc704B02B08B10ConditionerOption

            /* Linear signal conversion for 10 to 1000 um/s (0.4 to 39.4 ips) */
            new LinearSignalConverterDefaultParameters(
                "IPC707-Velocity-Ib2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 10, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(13, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(8, 18, SystemUnitsProvider.Units.Milliampere)),

            #endregion
            new[]
                {
                    Transducers.Ca134,
                    Transducers.Ca202,
                    Transducers.Ca280,
                    Transducers.Ca306,
                    Transducers.Ca901,
                    Transducers.Cp103,
                    Transducers.Cp211,
                    Transducers.Cp216,
                    Transducers.Cp235,
                    Transducers.Cp502,
                    Transducers.Cp505,
                },
            new[]
            {
                #region Ipc707B2D1CompatibleTransducerOptions
                /* For Ca134, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=7.9e-11 / (1e-3+12.1e-6) = 78.666316065257562120179789224612e-9) */
                (
                    Transducers.Ca134, Transducers.Ca134SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=10.3e-12 / (1e-3+12.1e-6) = 10.262127252047209818294529972162e-9). */
                (
                    Transducers.Ca202, Transducers.Ca202SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=98.4e-12 / (1e-3+12.1e-6) = 97.764075123006987176673964528312e-9). */
                (
                    Transducers.Ca280, Transducers.Ca280SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=11.0e-12 / (1e-3+12.1e-6) = 10.957635980164290595300816551363e-9). */
                (
                    Transducers.Ca306, Transducers.Ca306SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=7.7e-11 / (1e-3+12.1e-6) = 76.685485861152908931176571678184e-9). */
                (
                    Transducers.Ca901, Transducers.Ca901SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp103, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=31.0e-11 / (1e-3+12.1e-6) = 3.0829324238113601598417260703134e-9). */
                (
                    Transducers.Cp103, Transducers.Cp103SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp211, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=31.0e-11 / (1e-3+12.1e-6) = 3.0829324238113601598417260703134e-9). */
                (
                    Transducers.Cp211, Transducers.Cp211SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp216, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=30.9e-11 / (1e-3+12.1e-6) = 3.0732311766051922851214748819953e-9). */
                (
                    Transducers.Cp216, Transducers.Cp216SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp235, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=96.0e-11 / (1e-3+12.1e-6) = 9.5481745106164709239033905485781e-9). */
                (
                    Transducers.Cp235, Transducers.Cp235SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp502, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=15.4e-11 / (1e-3+12.1e-6) = 15.316301980000398056196214212204e-9). */
                (
                    Transducers.Cp502, Transducers.Cp502SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Cp505, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=15.4e-11 / (1e-3+12.1e-6) = 15.316301980000398056196214212204e-9). */
                (
                    Transducers.Cp505, Transducers.Cp505SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.FreeFall,
                SystemUnitsProvider.Units.Millibar,
                SystemUnitsProvider.Units.Psi
            }
        );
        /// <summary>
        /// Voltage charge option of Ipc707Sil: 1 pC to 5 mV, with a default of 8 V inside 3 to 13
        /// V. That is one volt above Ipc707B1D2Option at each point. Its tuples are the same eleven
        /// Millivolt entries as in B1D2, with 0.09090909 as every second sensitivity. Only the
        /// converter name, the Guid and the window separate it from B1D2. A change to the shared
        /// tuple values therefore has to be made in both blocks.
        /// </summary>
        public static ConditionerOption Ipc707B2D2Option { get; } = new ConditionerOption(
            new Guid("ead3e055-17c2-4138-8abd-9ba822cd6797"),
            true,
            #region Ipc704B02B08B10ConditionerOption

            /* Linear signal conversion for 10 to 1000 um/s (0.4 to 39.4 ips) */
            new LinearSignalConverterDefaultParameters(
                "IPC707-Velocity-Vb2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulomb, 5, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(8, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(3, 13, SystemUnitsProvider.Units.Volt)),

            #endregion
            new[]
            {
                Transducers.Ca134,
                Transducers.Ca202,
                Transducers.Ca280,
                Transducers.Ca306,
                Transducers.Ca901,
                Transducers.Cp103,
                Transducers.Cp211,
                Transducers.Cp216,
                Transducers.Cp235,
                Transducers.Cp502,
                Transducers.Cp505,
            },
            new[]
            {
                #region Ipc707B1D2CompatibleTransducerOptions

                /* For Ca134, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca134, Transducers.Ca134SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca202, Transducers.Ca202SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca280, Transducers.Ca280SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca306, Transducers.Ca306SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca901, Transducers.Ca901SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp103, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp103, Transducers.Cp103SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp211, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp211, Transducers.Cp211SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp216, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp216, Transducers.Cp216SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp235, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp235, Transducers.Cp235SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp502, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp502, Transducers.Cp502SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Cp505, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Cp505, Transducers.Cp505SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.FreeFall,
                SystemUnitsProvider.Units.Millibar,
                SystemUnitsProvider.Units.Psi
            }
        );

        /// <summary>
        /// Velocity option with current output for Ipc707Sil: 1 PicoCoulombSecond to 980.665 µA and
        /// a default of 13 mA inside 8 to 18 mA. It covers the five Velocity transducers with mm/s
        /// and in/s units. Apart from the name, the Guid and the 1 mA upward shift of the window,
        /// it matches Ipc707B1D3Option. That includes the SingleOption members paired with each
        /// Velocity transducer and the 0.09090909 second sensitivities.
        /// </summary>
        public static ConditionerOption Ipc707B2D3Option { get; } = new ConditionerOption(
            new Guid("99243749-53d6-4d28-9f3e-62a17e4d1a8f"),
            true,
            #region Ipc704B03B05ConditionerOption

            /* Linear signal conversion for 0.254 to 25.4 mm/s (10 to 1000 mips) */
            new LinearSignalConverterDefaultParameters(
                "IPC707-VelocityTachometer-Ib2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulombSecond, 980.665f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(13, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(8, 18, SystemUnitsProvider.Units.Milliampere)),

            #endregion
            new[]
            {
                Transducers.Ca134Velocity,
                Transducers.Ca202Velocity,
                Transducers.Ca280Velocity,
                Transducers.Ca306Velocity,
                Transducers.Ca901Velocity,
            },
            new[]
            {
                #region Ipc707B2D3CompatibleTransducerOptions

                /* For Ca134, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=7.9e-11 / (1e-3+12.1e-6) = 78.666316065257562120179789224612e-9). */
                (
                    Transducers.Ca134Velocity, Transducers.Ca134SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=10.3e-12 / (1e-3+12.1e-6) = 10.262127252047209818294529972162e-9). */
                (
                    Transducers.Ca202Velocity, Transducers.Ca202SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=98.4e-12 / (1e-3+12.1e-6) = 97.764075123006987176673964528312e-9). */
                (
                    Transducers.Ca280Velocity, Transducers.Ca280SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=11.0e-12 / (1e-3+12.1e-6) = 10.957635980164290595300816551363e-9). */
                (
                    Transducers.Ca306Velocity, Transducers.Ca306SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 0.09090909 Microampere is needed
                   Sensitivity = 100/(10+1) = 9.090909090909090909090909090909 microampere (=7.7e-11 / (1e-3+12.1e-6) = 76.685485861152908931176571678184e-9). */
                (
                    Transducers.Ca901Velocity, Transducers.Ca901SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Microampere)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.MillimeterPerSecond,
                SystemUnitsProvider.Units.InchPerSecond
            });

        /// <summary>
        /// Last Ipc707Sil option: 1 PicoCoulombSecond to 980.665 mV, with a default of 8 V inside 3
        /// to 13 V and Millivolt tuples for the five Velocity transducers. Every option in this
        /// class uses a LinearSignalConverter, passes false as the third argument of
        /// LinearSignalConverterDefaultParameters and passes three nulls after the sensitivity.
        /// Only the sensitivity, the default value and the range vary in that call.
        /// </summary>
        public static ConditionerOption Ipc707B2D4Option { get; } = new ConditionerOption(
            new Guid("2b12243c-2b12-4239-b6f1-b3363af42831"),
            true,
            #region Ipc704B04B06ConditionerOption

            /* Linear signal conversion for 0.254 to 25.4 mm/s (10 to 1000 mips) */
            new LinearSignalConverterDefaultParameters(
                "IPC707-VelocityTachometer-Vb2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.PicoCoulombSecond, 980.665f, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(8, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(3, 13, SystemUnitsProvider.Units.Volt)),

            #endregion
            new[]
            {
                Transducers.Ca134Velocity,
                Transducers.Ca202Velocity,
                Transducers.Ca280Velocity,
                Transducers.Ca306Velocity,
                Transducers.Ca901Velocity,
            },
            new[]
            {
                #region Ipc707B2D4CompatibleTransducerOptions

                /* For Ca134, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca134Velocity, Transducers.Ca134SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca202, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca202Velocity, Transducers.Ca202SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca280, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca280Velocity, Transducers.Ca280SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca306, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca306Velocity, Transducers.Ca306SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),
                /* For Ca901, conversion from 100 PicoCoulomb to 0.09090909 Millivolt is needed */
                (
                    Transducers.Ca901Velocity, Transducers.Ca901SingleOption, new Sensitivity(100, SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt), new Sensitivity(0.09090909f,  SystemUnitsProvider.Units.PicoCoulomb, 1, SystemUnitsProvider.Units.Millivolt)
                ),

                #endregion
            },
            new[]
            {
                SystemUnitsProvider.Units.MillimeterPerSecond,
                SystemUnitsProvider.Units.InchPerSecond
            });

        /// <summary>
        /// Current option for the IVC632 conditioner, compatible with Cv210 alone. Its flag is
        /// false, and it passes null for both the sensitivity tuples and the unit array, unlike the
        /// IPC options. The converter input is MillimeterPerSecond: 1 mm/s to 50 µA, with a default
        /// of 12 mA inside 7 to 17 mA. The 5 mA half-span divided by 50 µA gives 100 mm/s either
        /// side of that point, 200 mm/s across the whole window.
        /// </summary>
        public static ConditionerOption Ivc632CurrentOption { get; } = new ConditionerOption(
            new Guid("8861abf3-38db-4e48-a369-652d58667335"),
            false,
            #region Ivc632VoltageConditionerOption
            /* Linear signal conversion for 0.1007 to 10.07 mm/s (3.96 to 396 mips) */
            new LinearSignalConverterDefaultParameters(
                "IVC632Current",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 50, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(7, 17, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Cv210,
            },
            null,
            null);

        /// <summary>
        /// Voltage option of IVC632 for Cv210: 1 mm/s to 50 mV, with a default of -7.5 V inside
        /// -12.5 to -2.5 V, so the whole window is negative. The conditioner's -30 to -15 V supply
        /// range is negative as well. The midpoint is (-12.5 + -2.5) / 2 = -7.5. 5 V over 50 mV
        /// gives 100 mm/s on each side, the same 200 mm/s span as the current option. The tuples
        /// and units are null, as in Ivc632CurrentOption.
        /// </summary>
        public static ConditionerOption Ivc632VoltageOption { get; } = new ConditionerOption(
            new Guid("64912081-67C9-4421-9F16-346F31F9DA59"),
            false,
            #region Ivc632VoltageConditionerOption
            /* Linear signal conversion for 0.1007 to 10.07 mm/s (3.96 to 396 mips) */
            new LinearSignalConverterDefaultParameters(
                "IVC632Voltage",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 50, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-7.5f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-12.5f, -2.5f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Cv210,
            },
            null,
            null);

        /// <summary>
        /// Displacement option for the Tq401 probe and its Tacho variant, with Micrometer input and
        /// -8 mV per 1 µm. The negative sensitivity and the negative -17.6 to -1.6 V window are
        /// passed as given; nothing in this class changes their sign. This option and
        /// Iqs900B11Tq401Option are the only two that pass null for the default PhysicalValue and
        /// supply only the range. Every IQS option passes null for the sensitivity tuples and the
        /// unit array.
        /// </summary>
        public static ConditionerOption Iqs450B11Tq401Option { get; } = new ConditionerOption(
            new Guid("d4f8d178-3d4a-4c47-853f-4c52d9f1fd81"),
            false,
            #region Iqs450B1ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450-Displacement-Ib1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -8, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                null,
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq401,
                Transducers.Tq401Tacho,
            },
            null,
            null);

        /// <summary>
        /// Current counterpart of B11 for Tq401: -2.5 µA per µm, a default of -15 mA and a range of
        /// -20.5 to -15.5 mA. Across the IQS options, the odd B codes (B11, B21, B23, B31) pair
        /// Millivolt sensitivities with Volt windows. The even codes (B12, B22, B24, B32) pair
        /// Microampere sensitivities with Milliampere windows. Every IQS current window in this
        /// class is -20.5 to -15.5 mA. Span check: 5 mA at 2.5 µA per µm is 2000 µm, and B11's 16 V
        /// at 8 mV per µm is also 2000 µm.
        /// </summary>
        public static ConditionerOption Iqs450B12Tq401Option { get; } = new ConditionerOption(
            new Guid("c1f36fa7-aff8-4e01-b7e6-03b0ce7bbd03"),
            false,
            #region Iqs450B1ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450-Displacement-Vb1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -2.5f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq401,
                Transducers.Tq401Tacho,
            },
            null,
            null);

        /// <summary>
        /// Voltage option covering Tq402, Tq412 and Tq442, each with its Tacho variant, six
        /// transducers in all. The sensitivity is -8 mV per µm as in B11, with a default of -0.4 V
        /// and the same -17.6 to -1.6 V window. The window is 16 V wide, -1.6 minus -17.6. At 8 mV
        /// per µm that width corresponds to 2000 µm, because 16 / 0.008 = 2000.
        /// </summary>
        public static ConditionerOption Iqs450B21Tq402Tq412Tq442Option { get; } = new ConditionerOption(
            new Guid("a3ebb4c3-e4fb-4954-afe2-dca1c700a7f9"),
            false,
            #region Iqs450B21Tq402Tq912ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450-Displacement-Ib2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -8, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-0.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq402,
                Transducers.Tq402Tacho,
                Transducers.Tq412,
                Transducers.Tq412Tacho,
                Transducers.Tq442,
                Transducers.Tq442Tacho,              
            },
            null,
            null);

        /// <summary>
        /// Current counterpart of B21 for the same six transducers: -2.5 µA per µm, a default of
        /// -15.125 mA and a window of -20.5 to -15.5 mA. The 5 mA window width at 2.5 µA per µm is
        /// 5 / 0.0025 = 2000 µm. That equals the 16 V width of B21 at 8 mV per µm, so B21 and B22
        /// describe the same displacement span.
        /// </summary>
        public static ConditionerOption Iqs450B22Tq402Tq412Tq442Option { get; } = new ConditionerOption(
            new Guid("af5bd34d-1a08-40e4-8c60-a923e68223e2"),
            false,
            #region Iqs450B22Tq402Tq912ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450-Displacement-Vb2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -2.5f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.125f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq402,
                Transducers.Tq402Tacho,
                Transducers.Tq412,
                Transducers.Tq412Tacho,
                Transducers.Tq442,
                Transducers.Tq442Tacho,              
            },
            null,
            null);

        /// <summary>
        /// Half-sensitivity voltage variant for the same six transducers: -4 mV per µm, exactly
        /// half of B21's -8. It keeps B21's default of -0.4 V and window of -17.6 to -1.6 V.
        /// Halving the sensitivity doubles the span: 16 V at 4 mV per µm is 4000 µm.
        /// </summary>
        public static ConditionerOption Iqs450B23Tq402Tq412Tq442Option { get; } = new ConditionerOption(
            new Guid("6296D671-B4C3-4c9b-883E-1A7D055D203C"),
            false,
            #region Iqs450B23Tq402Tq912ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450-Displacement-Ib2.0-4mv-micrometer",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -4, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-0.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq402,
                Transducers.Tq402Tacho,
                Transducers.Tq412,
                Transducers.Tq412Tacho,
                Transducers.Tq442,
                Transducers.Tq442Tacho,              
            },
            null,
            null);

        /// <summary>
        /// Half-sensitivity current variant: -1.25 µA per µm, half of B22's -2.5, with B22's
        /// default of -15.125 mA and its window. The span is 5 mA / 1.25 µA = 4000 µm, matching B23
        /// in the same way that B22 matches B21. It is the last of the four options offered for the
        /// Tq402, Tq412 and Tq442 group.
        /// </summary>
        public static ConditionerOption Iqs450B24Tq402Tq412Tq442Option { get; } = new ConditionerOption(
            new Guid("A25EA775-D0E6-4046-BF83-019FC06C6B62"),
            false,
            #region Iqs450B24Tq402Tq912ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450-Displacement-Vb2.0-1v25-micrometer",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -1.25f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.125f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq402,
                Transducers.Tq402Tacho,
                Transducers.Tq412,
                Transducers.Tq412Tacho,
                Transducers.Tq442,
                Transducers.Tq442Tacho,              
            },
            null,
            null);

        /// <summary>
        /// Voltage option for Tq403 and its Tacho variant, with a sensitivity of -(8/6f) mV per µm,
        /// about -1.3333. The f suffix on 6 makes the division floating point; written as 8/6, it
        /// would be integer division and give 1. The default is -0.6 V in a -17.6 to -1.6 V window.
        /// The 16 V width spans 16 / (8/6 mV) = 12000 µm, six times B11's 2000.
        /// </summary>
        public static ConditionerOption Iqs450B31Tq403Option { get; } = new ConditionerOption(
            new Guid("b9a7c57e-b2ea-483e-8d8c-95703eaca004"),
            false,
            #region Iqs450B31Tq403ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450B3-Displacement-Ib1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -(8/6f), SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-0.6f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq403,
                Transducers.Tq403Tacho,
            },
            null,
            null);

        /// <summary>
        /// Current option for Tq403: -(2.5f/6) µA per µm, about -0.41667, one sixth of B12's -2.5.
        /// The float literal 2.5f already makes the division floating point. The default is
        /// -15.1875 mA in the shared -20.5 to -15.5 mA window. The width is 5 mA / (2.5/6 µA) =
        /// 12000 µm, equal to the B31 span.
        /// </summary>
        public static ConditionerOption Iqs450B32Tq403Option { get; } = new ConditionerOption(
            new Guid("c06f4e6f-dcd4-4909-9352-8bb5d4c1dc0e"),
            false,
            #region Iqs450B32Tq403ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450B3-Displacement-Vb1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -(2.5f/6), SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.1875f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq403,
                Transducers.Tq403Tacho,
            },
            null,
            null);

        /// <summary>
        /// Voltage option for Tq423, with the same converter name, -(8/6f) mV per µm sensitivity
        /// and window as Iqs450B31Tq403Option. Only the default point differs (-1.4 V instead of
        /// -0.6 V), along with the Guid and the transducer pair. The two defaults are 0.8 V apart;
        /// at 8/6 mV per µm that offset is 600 µm. Keep the two in step if the B31 sensitivity or
        /// window changes.
        /// </summary>
        public static ConditionerOption Iqs450B31Tq423Option { get; } = new ConditionerOption(
            new Guid("594cf6be-d2d7-47cd-949a-49656f85cd84"),
            false,
            #region Iqs450B31Tq423ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450B3-Displacement-Ib1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -(8/6f), SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-1.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq423,
                Transducers.Tq423Tacho,
            },
            null,
            null);

        /// <summary>
        /// Current option for Tq423, mirroring Iqs450B32Tq403Option: -(2.5f/6) µA per µm and a
        /// window of -20.5 to -15.5 mA. Its default is -15.4375 mA instead of -15.1875 mA. That
        /// 0.25 mA gap at 2.5/6 µA per µm is 600 µm, the same offset as the 0.8 V between the two
        /// voltage defaults at 8/6 mV per µm.
        /// </summary>
        public static ConditionerOption Iqs450B32Tq423Option { get; } = new ConditionerOption(
            new Guid("afaaf657-ca49-4c1b-bfdd-563e33099f84"),
            false,
            #region Iqs450B32Tq423ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450B3-Displacement-Vb1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -(2.5f/6), SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.4375f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq423,
                Transducers.Tq423Tacho,
            },
            null,
            null);

        /// <summary>
        /// Voltage option for Tq422 and Tq432 with their Tacho variants, four transducers in all.
        /// The sensitivity is -8 mV per µm as for the Tq402 group's B21. The window moves to -18.4
        /// to -2.4 V, still 16 V wide, and the default of -2.4 V sits on its upper end. The static
        /// constructor keys options by Guid only, so this Guid, not the converter name string, is
        /// what GetConditionerOption finds it by.
        /// </summary>
        public static ConditionerOption Iqs450B21Tq422Tq432Option { get; } = new ConditionerOption(
            new Guid("5e33ec11-f758-4d94-9302-64d6ed6407a5"),
            false,
            #region Iqs450B21Tq422Tq432ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450B3-Displacement-Ib2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -8, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-2.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-18.4f, -2.4f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq422,
                Transducers.Tq422Tacho,
                Transducers.Tq432,
                Transducers.Tq432Tacho,          
            },
            null,
            null);

        /// <summary>
        /// Current option for Tq422 and Tq432: -2.5 µA per µm, a default of -15.5 mA and a window
        /// of -20.5 to -15.5 mA. The default equals the window's upper bound, just as B21's -2.4 V
        /// equals its own. The span is 5 mA / 2.5 µA = 2000 µm, the same as the 16 V voltage window
        /// at 8 mV per µm.
        /// </summary>
        public static ConditionerOption Iqs450B22Tq422Tq432Option { get; } = new ConditionerOption(
            new Guid("02e853ac-794c-4bcb-abfa-3cba379cf0f8"),
            false,
            #region Iqs450B22Tq422Tq432ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450B3-Displacement-Vb2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -2.5f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.5f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq422,
                Transducers.Tq422Tacho,
                Transducers.Tq432,
                Transducers.Tq432Tacho,          
            },
            null,
            null);

        /// <summary>
        /// Half-sensitivity voltage option for Tq422 and Tq432: -4 mV per µm, a window of -18.4 to
        /// -2.4 V and a default of -2.4 V. 16 V at 4 mV per µm gives 4000 µm, twice the span of B21
        /// for the same probes.
        /// </summary>
        public static ConditionerOption Iqs450B23Tq422Tq432Option { get; } = new ConditionerOption(
            new Guid("094375ed-61d2-4712-bc37-21f16e0db52a"),
            false,
            #region Iqs450B23Tq422Tq432ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450B3-Displacement-Ib2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -4, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-2.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-18.4f, -2.4f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq422,
                Transducers.Tq422Tacho,
                Transducers.Tq432,
                Transducers.Tq432Tacho,          
            },
            null,
            null);

        /// <summary>
        /// Half-sensitivity current option for Tq422 and Tq432: -1.25 µA per µm, a default of -15.5
        /// mA and a window of -20.5 to -15.5 mA, which gives 5 / 0.00125 = 4000 µm. The Iqs450
        /// conditioner lists its fourteen options in the order they are declared here, ending with
        /// this one.
        /// </summary>
        public static ConditionerOption Iqs450B24Tq422Tq432Option { get; } = new ConditionerOption(
            new Guid("542ee8ea-1756-49d9-8f10-4da5efc4ef7d"),
            false,
            #region Iqs450B24Tq422Tq432ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450-Displacement-Vb2.0-1v25-micrometer",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -1.25f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.5f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq422,
                Transducers.Tq422Tacho,
                Transducers.Tq432,
                Transducers.Tq432Tacho,          
            },
            null,
            null);

        /// <summary>
        /// First IQS900 option, with the same converter values as Iqs450B11Tq401Option: -8 mV per
        /// µm, no default PhysicalValue and a -17.6 to -1.6 V window, for Tq401 and its Tacho
        /// variant. The IQS900 options repeat the IQS450 numbers one for one, each with its own
        /// Guid. Only the four options for the Tq402 group differ in their transducer list, where
        /// they add Tq902 and Tq912.
        /// </summary>
        public static ConditionerOption Iqs900B11Tq401Option { get; } = new ConditionerOption(
            new Guid("7ab2bee2-a868-4748-b6ac-3cc02f4de081"),
            false,
            #region Iqs900B11Tq401ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900-Displacement-Ib1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -8, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                null,
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq401,
                Transducers.Tq401Tacho,
            },
            null,
            null);

        /// <summary>
        /// Current option for Tq401 on IQS900: -2.5 µA per µm, a default of -15 mA and a window of
        /// -20.5 to -15.5 mA, equal to Iqs450B12Tq401Option. The two families share numbers but not
        /// objects, so a change to these values has to be made in both places. Reusing one Guid for
        /// both would make the static constructor's Add throw.
        /// </summary>
        public static ConditionerOption Iqs900B12Tq401Option { get; } = new ConditionerOption(
            new Guid("4F623618-13FB-4b6a-9BB0-31A98441CB03"),
            false,
            #region Iqs900B12Tq401ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900-Displacement-Vb1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -2.5f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq401,
                Transducers.Tq401Tacho,
            },
            null,
            null);

        /// <summary>
        /// Voltage option covering ten transducers: Tq402, Tq412, Tq442, Tq902 and Tq912, each with
        /// its Tacho variant. The two 9xx probes are what this list adds over the Iqs450 version.
        /// The sensitivity is -8 mV per µm, with a default of -0.4 V and a window of -17.6 to -1.6
        /// V. That gives the same 2000 µm span as worked out for the IQS450 B21 option.
        /// </summary>
        public static ConditionerOption Iqs900B21Tq402Tq412Tq442Tq902Tq912Option { get; } = new ConditionerOption(
            new Guid("110b6b4a-33ea-43fe-8dc2-3800c3ac468f"),
            false,
            #region Iqs900B21Tq402Tq912ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900-Displacement-Ib2.0-8mv",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -8, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-0.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq402,
                Transducers.Tq402Tacho,
                Transducers.Tq412,
                Transducers.Tq412Tacho,
                Transducers.Tq442,
                Transducers.Tq442Tacho,              
                Transducers.Tq902,
                Transducers.Tq902Tacho,              
                Transducers.Tq912,
                Transducers.Tq912Tacho,              
            },
            null,
            null);

        /// <summary>
        /// Current option for the same ten transducers: -2.5 µA per µm, a default of -15.125 mA and
        /// a window of -20.5 to -15.5 mA. Its transducer array uses the same order as the other
        /// three options of this group, with each probe followed by its Tacho entry. Keep that
        /// order when adding a probe to the group.
        /// </summary>
        public static ConditionerOption Iqs900B22Tq402Tq412Tq442Tq902Tq912Option { get; } = new ConditionerOption(
            new Guid("3c9f530a-2cc7-4939-8f1c-511d4c400a58"),
            false,
            #region Iqs900B22Tq402Tq912ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900-Displacement-Vb2.0-2V5",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -2.5f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.125f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq402,
                Transducers.Tq402Tacho,
                Transducers.Tq412,
                Transducers.Tq412Tacho,
                Transducers.Tq442,
                Transducers.Tq442Tacho,              
                Transducers.Tq902,
                Transducers.Tq902Tacho,              
                Transducers.Tq912,
                Transducers.Tq912Tacho,              
            },
            null,
            null);

        /// <summary>
        /// Half-sensitivity voltage option for the ten transducers: -4 mV per µm, a default of -0.4
        /// V and a window of -17.6 to -1.6 V. 16 V / 4 mV gives 4000 µm, twice the B21 span.
        /// </summary>
        public static ConditionerOption Iqs900B23Tq402Tq412Tq442Tq902Tq912Option { get; } = new ConditionerOption(
            new Guid("3587641A-5BE6-49ce-A970-D55DBCDC0702"),
            false,
            #region Iqs900B23Tq402Tq912ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900-Displacement-Ib2.0-4mv",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -4, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-0.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq402,
                Transducers.Tq402Tacho,
                Transducers.Tq412,
                Transducers.Tq412Tacho,
                Transducers.Tq442,
                Transducers.Tq442Tacho,              
                Transducers.Tq902,
                Transducers.Tq902Tacho,              
                Transducers.Tq912,
                Transducers.Tq912Tacho,              
            },
            null,
            null);

        /// <summary>
        /// Half-sensitivity current option for the ten transducers: -1.25 µA per µm, a default of
        /// -15.125 mA and a window of -20.5 to -15.5 mA. Its numbers match
        /// Iqs450B24Tq402Tq412Tq442Option exactly. The Guid and the added Tq902 and Tq912 entries
        /// are what separate the two.
        /// </summary>
        public static ConditionerOption Iqs900B24Tq402Tq412Tq442Tq902Tq912Option { get; } = new ConditionerOption(
            new Guid("9B48097C-22C9-4482-B781-383022C63690"),
            false,
            #region Iqs900B24Tq402Tq912ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "IQS450-Displacement-Vb2.0-1v25-micrometer",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -1.25f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.125f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq402,
                Transducers.Tq402Tacho,
                Transducers.Tq412,
                Transducers.Tq412Tacho,
                Transducers.Tq442,
                Transducers.Tq442Tacho,              
                Transducers.Tq902,
                Transducers.Tq902Tacho,              
                Transducers.Tq912,
                Transducers.Tq912Tacho,              
            },
            null,
            null);

        /// <summary>
        /// IQS900 voltage option for Tq403: -(8/6f) mV per µm, a default of -0.6 V and a window of
        /// -17.6 to -1.6 V, equal to the IQS450 B31 values. -(8/6f) is a constant expression, so it
        /// is computed in float at compile time as about -1.3333.
        /// </summary>
        public static ConditionerOption Iqs900B31Tq403Option { get; } = new ConditionerOption(
            new Guid("39557743-5a1d-49b2-abc8-18d75724122d"),
            false,
            #region Iqs900B31Tq403ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900B3-Displacement-Ib1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -(8/6f), SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-0.6f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq403,
                Transducers.Tq403Tacho,
            },
            null,
            null);

        /// <summary>
        /// IQS900 current option for Tq403: -(2.5f/6) µA per µm, a default of -15.1875 mA and a
        /// window of -20.5 to -15.5 mA. The 12000 µm span worked out for the IQS450 B31 and B32
        /// options applies here unchanged.
        /// </summary>
        public static ConditionerOption Iqs900B32Tq403Option { get; } = new ConditionerOption(
            new Guid("29f5f6d4-6c24-4c87-9f89-8095ba647d00"),
            false,
            #region Iqs900B32Tq403ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900B3-Displacement-Vb1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -(2.5f/6), SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.1875f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq403,
                Transducers.Tq403Tacho,
            },
            null,
            null);

        /// <summary>
        /// IQS900 voltage option for Tq423: -(8/6f) mV per µm with a default of -1.4 V. That is 0.8
        /// V below the -0.6 V default of the Tq403 option, which at 8/6 mV per µm is an offset of
        /// 600 µm. The window is the shared -17.6 to -1.6 V.
        /// </summary>
        public static ConditionerOption Iqs900B31Tq423Option { get; } = new ConditionerOption(
            new Guid("68273c37-ce6a-4be0-8f20-f530073237b6"),
            false,
            #region Iqs900B31Tq423ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900B3-Displacement-Ib1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -(8/6f), SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-1.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-17.6f, -1.6f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq423,
                Transducers.Tq423Tacho,
            },
            null,
            null);

        /// <summary>
        /// IQS900 current option for Tq423: -(2.5f/6) µA per µm with a default of -15.4375 mA. That
        /// is 0.25 mA below the Tq403 value of -15.1875 mA, again 600 µm at this sensitivity. The
        /// window is -20.5 to -15.5 mA.
        /// </summary>
        public static ConditionerOption Iqs900B32Tq423Option { get; } = new ConditionerOption(
            new Guid("a271fe1f-c89e-4cc9-bd02-58ea824cfd49"),
            false,
            #region Iqs900B32Tq423ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900B3-Displacement-Vb1.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -(2.5f/6), SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.4375f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq423,
                Transducers.Tq423Tacho,
            },
            null,
            null);

        /// <summary>
        /// IQS900 voltage option for Tq422 and Tq432 with their Tacho variants: -8 mV per µm and a
        /// window of -18.4 to -2.4 V. The default sits on the window's upper end at -2.4 V, the
        /// same values as Iqs450B21Tq422Tq432Option.
        /// </summary>
        public static ConditionerOption Iqs900B21Tq422Tq432Option { get; } = new ConditionerOption(
            new Guid("e621cbb6-0e4f-495e-9b6a-6f2956799f7e"),
            false,
            #region Iqs900B21Tq422Tq432ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900B3-Displacement-Ib2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -8, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-2.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-18.4f, -2.4f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq422,
                Transducers.Tq422Tacho,
                Transducers.Tq432,
                Transducers.Tq432Tacho,          
            },
            null,
            null);

        /// <summary>
        /// IQS900 current option for Tq422 and Tq432: -2.5 µA per µm, with a default of -15.5 mA at
        /// the upper bound of the -20.5 to -15.5 mA window. 5 mA at 2.5 µA per µm gives a 2000 µm
        /// span.
        /// </summary>
        public static ConditionerOption Iqs900B22Tq422Tq432Option { get; } = new ConditionerOption(
            new Guid("12F20D9E-26F2-4c9d-A4F4-526A8DFD4E92"),
            false,
            #region Iqs900B22Tq422Tq432ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900B3-Displacement-Vb2.0",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, -2.5f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.5f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq422,
                Transducers.Tq422Tacho,
                Transducers.Tq432,
                Transducers.Tq432Tacho,          
            },
            null,
            null);

        /// <summary>
        /// IQS900 half-sensitivity voltage option for Tq422 and Tq432: -4 mV per µm, a window of
        /// -18.4 to -2.4 V and a default of -2.4 V. 16 V at 4 mV per µm gives a 4000 µm span.
        /// </summary>
        public static ConditionerOption Iqs900B23Tq422Tq432Option { get; } = new ConditionerOption(
            new Guid("85B58491-38F2-43a5-A541-148DBBA78844"),
            false,
            #region Iqs900B23Tq422Tq432ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900B3-Displacement-Ib2.0-4mv",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -4, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-2.4f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(-18.4f, -2.4f, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Tq422,
                Transducers.Tq422Tacho,
                Transducers.Tq432,
                Transducers.Tq432Tacho,          
            },
            null,
            null);

        /// <summary>
        /// IQS900 half-sensitivity current option for Tq422 and Tq432: -1.25 µA per µm, a default
        /// of -15.5 mA and a window of -20.5 to -15.5 mA. It closes the fourteen options that the
        /// Iqs900 conditioner lists, in the same order as the Iqs450 list.
        /// </summary>
        public static ConditionerOption Iqs900B24Tq422Tq432Option { get; } = new ConditionerOption(
            new Guid("B8CA2B7D-DA11-4015-BD43-CBF44A3F61CA"),
            false,
            #region Iqs900B24Tq422Tq432ConditionerOption
            new LinearSignalConverterDefaultParameters(
                "iqs900B3-Displacement-Vb2.0-1v25",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1,  SystemUnitsProvider.Units.Micrometer, -1.25f, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(-15.5f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(-20.5f, -15.5f, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Tq422,
                Transducers.Tq422Tacho,
                Transducers.Tq432,
                Transducers.Tq432Tacho,          
            },
            null,
            null);

        /// <summary>
        /// Position option for the Ls120 transducer, with Millimeter input, 512 µA per 1 mm and a
        /// default of 3.04 mA in a 4 to 20 mA window. The window is 16 mA wide, and 16 / 0.512
        /// gives 31.25 mm. Like every non-IPC option, it passes false as the flag and null for the
        /// tuples and units.
        /// </summary>
        public static ConditionerOption Ils730CurrentOption { get; } = new ConditionerOption(
            new Guid("AD8DEBCF-05A4-4815-9ECD-853C6F8ABC40"),
            false,
            #region Ils730CurrentConditionerOption
            /* Linear signal conversion for 0.0005 to 5 m (19.67 to 196.7 inch)*/
            new LinearSignalConverterDefaultParameters(
                "ILS730 I",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Millimeter, 512/*µA*/, SystemUnitsProvider.Units.Microampere),
                null,
                null,
                null,
                new PhysicalValue(3.04f, SystemUnitsProvider.Units.Milliampere),
                new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Milliampere)),
            #endregion
            new[]
            {
                Transducers.Ls120,
            },
            null,
            null);

        /// <summary>
        /// Voltage option for Ls120: 320 mV per 1 mm, a default of -0.6 V and a window of 0 to 10
        /// V. The 10 V width at 0.32 V per mm is also 31.25 mm, so both ILS730 options cover the
        /// same travel. This is the only option in the class whose voltage window starts at zero.
        /// </summary>
        public static ConditionerOption Ils730VoltageOption { get; } = new ConditionerOption(
            new Guid("2B265455-070C-4E93-A892-65FA3FA1A8BA"),
            false,
            #region Ils730VoltageConditionerOption
            /* Linear signal conversion for 0.0005 to 5 m (19.67 to 196.7 inch)*/
            new LinearSignalConverterDefaultParameters(
                "ILS730 U",
                TransferFunctions.TransferFunctionTypes.LinearSignalConverter,
                false,
                new Sensitivity(1, SystemUnitsProvider.Units.Millimeter, 320/*mV*/, SystemUnitsProvider.Units.Millivolt),
                null,
                null,
                null,
                new PhysicalValue(-0.6f, SystemUnitsProvider.Units.Volt),
                new PhysicalValueRange(0, 10, SystemUnitsProvider.Units.Volt)),
            #endregion
            new[]
            {
                Transducers.Ls120,
            },
            null,
            null);

        /// <summary>
        /// IPC704 conditioner entry. The constructor takes, in order, an Id Guid, a Uri, a null
        /// third argument, a one-entry translation dictionary, the module class name, the four
        /// Ipc704 options, the supply range and a hints record. The options are static properties
        /// declared earlier in the class, so their initialisers have already run when this one
        /// runs. Moving this property above them would put null elements into the option array. The
        /// supply range of 18 to 30 V matches both IPC707 entries.
        /// </summary>
        public static Conditioner Ipc704
        {
            // Getter-only, so the value can be set only by this initialiser or the static
            // constructor. The trailing hints record sets ShowConfigureInstrumentsMessage to true
            // only here. Both IPC707 entries pass false, and the remaining conditioners pass null
            // for the whole record.
            get;
        } = new Conditioner(
            new("B7417DDD-DBBC-41de-BF59-1359081471AF"),
            new("https://www.products.example/eshop/product/ipc704/"),
            null,
            // Default translations
            new() /* Mandatory */
            {
                { "en-$", "IPC704" },
            },
            "IPC704", // Name of the configuration module class
            // Available conditioner options
            new ConditionerOption[]
            {
                Ipc704B01B07B09Option,
                Ipc704B02B08B10Option,
                Ipc704B03B05Option,
                Ipc704B04B06Option
            },
            // Conditioner supply voltage range accepted by the sensor and associated parts
            new PhysicalValueRange(18, 30, SystemUnitsProvider.Units.Volt),
            // Additional hints
            new(TranslationKey: ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.IPC704_Conditioner_Sensitivity_ToolTip_Text,
                HelpFileUri: new("https://www.products.example/eshop/product/ipc704/"),
                ShowConfigureInstrumentsMessage: true
            )
        );

        // IPC707
        public static Conditioner Ipc707
        {
            // IPC707 conditioner with the four B1 options, D1 to D4: current and voltage output
            // for both charge and velocity input. It shares the 18 to 30 V supply range,
            // translation key, display text and module class name with Ipc707Sil. Within this
            // class, only the Guid and the option set tell the two apart.
            get;
        } = new Conditioner(
            new("4c2ab1d4-f422-403a-959f-4e3a93fb76ea"),
            new("https://www.products.example/eshop/product/ipc704/"),
            null,
            // Default translations
            new() /* Mandatory */
            {
                { "en-$", "IPC707" },
            },
            "IPC707", // Name of the configuration module class
            // Available conditioner options
            new ConditionerOption[]
            {
                Ipc707B1D1Option,
                Ipc707B1D2Option,
                Ipc707B1D3Option,
                Ipc707B1D4Option
            },
            // Conditioner supply voltage range accepted by the sensor and associated parts
            new PhysicalValueRange(18, 30, SystemUnitsProvider.Units.Volt),
            // Additional hints
            new(TranslationKey: ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.IPC707_Conditioner_Sensitivity_ToolTip_Text,
                HelpFileUri: new("https://www.products.example/eshop/product/ipc707-sil/"),
                ShowConfigureInstrumentsMessage: false
            )
        );

        // IPC707 SIL
        public static Conditioner Ipc707Sil
        {
            // Second IPC707 entry, holding the B2 options, whose windows sit one unit above the B1
            // ones. Its options must not overlap Ipc707's. The static constructor adds every
            // yielded option Id to one dictionary, so listing one option under both conditioners
            // would throw on the duplicate key.
            get;
        } = new Conditioner(
            new("5DCAC5DA-B11C-4836-B58D-72EB406B205D"),
            new("https://www.products.example/eshop/product/ipc704/"),
            null,
            // Default translations
            new() /* Mandatory */
            {
                { "en-$", "IPC707" },
            },
            "IPC707", // Name of the configuration module class
            // Available conditioner options
            new ConditionerOption[]
            {
                Ipc707B2D1Option,
                Ipc707B2D2Option,
                Ipc707B2D3Option,
                Ipc707B2D4Option
            },
            // Conditioner supply voltage range accepted by the sensor and associated parts
            new PhysicalValueRange(18, 30, SystemUnitsProvider.Units.Volt),
            // Additional hints
            new(TranslationKey: ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.IPC707_Conditioner_Sensitivity_ToolTip_Text,
                HelpFileUri: new("https://www.products.example/eshop/product/ipc707-sil/"),
                ShowConfigureInstrumentsMessage: false
            )
        );

        // IVC632
        public static Conditioner Ivc632
        {
            // IVC632 conditioner with its current and voltage options for Cv210. The supply range
            // is written low to high as -30 to -15 V, the same order the IQS ranges use. No hints
            // record is passed.
            get;
        } = new Conditioner(
            new("A86CDE38-3D42-45b3-9090-293F2472DB20"),
            new("https://www.products.example/eshop/product/ipc704/"),
            null,
            // Default translations
            new() /* Mandatory */
            {
                { "en-$", "IVC632" },
            },
            "IVC632", // Name of the configuration module class
            // Available conditioner options
            new ConditionerOption[]
            {
                Ivc632CurrentOption,
                Ivc632VoltageOption
            },
            // Conditioner supply voltage range accepted by the sensor and associated parts
            new PhysicalValueRange(-30, -15, SystemUnitsProvider.Units.Volt),
            null
        );

        // IQS450
        public static Conditioner Iqs450
        {
            // IQS450 conditioner listing all fourteen IQS450 options, covering Tq401, the Tq402
            // group, Tq403, Tq423 and the Tq422 group. Its supply range of -32 to -20 V is shared
            // with Iqs900. Its translation text and module class name string differ, which is not
            // the case for any other conditioner here.
            get;
        } = new Conditioner(
            new("593C767F-126B-453e-9D58-D238F0FED170"),
            new("https://www.products.example/eshop/product/ipc704/"),
            null,
            // Default translations
            new() /* Mandatory */
            {
                { "en-$", "IQS450-603" },
            },
            "IQS450", // Name of the configuration module class
            // Available conditioner options
            new ConditionerOption[]
            {
                Iqs450B11Tq401Option,
                Iqs450B12Tq401Option,
                Iqs450B21Tq402Tq412Tq442Option,
                Iqs450B22Tq402Tq412Tq442Option,
                Iqs450B23Tq402Tq412Tq442Option,
                Iqs450B24Tq402Tq412Tq442Option,
                Iqs450B31Tq403Option,
                Iqs450B32Tq403Option,
                Iqs450B31Tq423Option,
                Iqs450B32Tq423Option,
                Iqs450B21Tq422Tq432Option,
                Iqs450B22Tq422Tq432Option,
                Iqs450B23Tq422Tq432Option,
                Iqs450B24Tq422Tq432Option
            },
            // Conditioner supply voltage range accepted by the sensor and associated parts
            new PhysicalValueRange(-32, -20, SystemUnitsProvider.Units.Volt),
            null
        );

        // IQS900
        public static Conditioner Iqs900
        {
            // IQS900 conditioner with its fourteen options in the same order as the Iqs450 list;
            // its four Tq402-group options add Tq902 and Tq912. The supply range is -32 to -20 V,
            // and no hints record is passed.
            get;
        } = new Conditioner(
            new("1E5F48DF-69B1-4a5a-ABE1-91B4F926BE76"),
            new("https://www.products.example/eshop/product/ipc704/"),
            null,
            // Default translations
            new() /* Mandatory */
            {
                { "en-$", "IQS900" },
            },
            "IQS900", // Name of the configuration module class
            // Available conditioner options
            new ConditionerOption[]
            {
                Iqs900B11Tq401Option,
                Iqs900B12Tq401Option,
                Iqs900B21Tq402Tq412Tq442Tq902Tq912Option,
                Iqs900B22Tq402Tq412Tq442Tq902Tq912Option,
                Iqs900B23Tq402Tq412Tq442Tq902Tq912Option,
                Iqs900B24Tq402Tq412Tq442Tq902Tq912Option,
                Iqs900B31Tq403Option,
                Iqs900B32Tq403Option,
                Iqs900B31Tq423Option,
                Iqs900B32Tq423Option,
                Iqs900B21Tq422Tq432Option,
                Iqs900B22Tq422Tq432Option,
                Iqs900B23Tq422Tq432Option,
                Iqs900B24Tq422Tq432Option
            },
            // Conditioner supply voltage range accepted by the sensor and associated parts
            new PhysicalValueRange(-32, -20, SystemUnitsProvider.Units.Volt),
            null
        );

        // ILS730
        public static Conditioner Ils730
        {
            // ILS730 conditioner with the two Ls120 options. Its 18 to 32 V supply range runs 2 V
            // above the 30 V upper limit of the IPC conditioners.
            get;
        } = new Conditioner(
            new("6016C060-B579-4042-9F49-70BACEC832B2"),
            new("https://www.products.example/eshop/product/ipc704/"),
            null,
            // Default translations
            new() /* Mandatory */
            {
                { "en-$", "ILS730" },
            },
            "ILS730", // Name of the configuration module class
            // Available conditioner options
            new ConditionerOption[]
            {
                Ils730CurrentOption,
                Ils730VoltageOption
            },
            // Conditioner supply voltage range accepted by the sensor and associated parts
            new PhysicalValueRange(18, 32, SystemUnitsProvider.Units.Volt),
            null
        );

        /// <summary>
        /// Getter-only auto-property assigned once in the static constructor. It holds the same
        /// List instance that GetConditioners built, exposed as IEnumerable. Enumerating it yields
        /// the seven conditioners in the order that list gives, IPC704 first and ILS730 last.
        /// </summary>
        public static IEnumerable<Conditioner> AllConditioners { get; }

        /// <summary>
        /// Runs once, after every static initialiser above, so all option and conditioner
        /// properties are already set when it reads them. An exception here, such as a repeated Id,
        /// is reported as TypeInitializationException on this access and on every later access to
        /// Conditioners.
        /// </summary>
        static Conditioners()
        {
            #region List of available conditioners
            // Builds a fresh seven-entry list from the conditioner properties. A new conditioner
            // must be both declared as a property and added to GetConditioners. Otherwise it never
            // reaches the dictionaries or AllConditioners.
            var conditioners = GetConditioners();

            // The assignment inside the foreach header stores the list in AllConditioners and
            // yields that same list to iterate. The property and both dictionaries are therefore
            // filled from one source.
            foreach (var c in AllConditioners = conditioners)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so two conditioners
                // with the same Id stop type initialisation rather than one replacing the other.
                // GetConditioner reads only this map and throws KeyNotFoundException for an Id
                // that was not added here.
                _conditioners.Add(c.Id, c);
                // Walks whatever AllAvailableOptions yields for this conditioner. Only options
                // reached this way become visible to GetConditionerOption, so an option property
                // that no conditioner lists cannot be looked up by its Id.
                foreach (var o in c.AllAvailableOptions)
                {
                    // Option Ids share one map across all conditioners, so each Id must be unique
                    // across the whole catalogue. The same option yielded by two conditioners
                    // would be added twice and throw, for example if Ipc707B1D1Option were also
                    // listed by Ipc707Sil.
                    _conditionerOptions.Add(o.Id, o);
                }
            }
            #endregion
        }

        /// <summary>
        /// Return a conditioner using its Id.
        /// </summary>
        /// <param name="id">identity of the conditioner</param>
        /// <returns>Conditioner class definition of the specified conditioner</returns>
        public static Conditioner GetConditioner(Guid id)
            => _conditioners[id];

        /// <summary>
        /// Return a conditioner option using its Id.
        /// </summary>
        /// <param name="id">identity of the conditioner option</param>
        /// <returns>ConditionerOption class definition of the specified conditioner option</returns>
        public static ConditionerOption GetConditionerOption(Guid id)
            => _conditionerOptions[id];

        /// <summary>
        /// Return a list of all available conditioners definition.
        /// </summary>
        /// <returns>Conditioner classes definition of all available conditioners</returns>
        private static List<Conditioner> GetConditioners()
            => new List<Conditioner>()
            {
                Ipc704,
                Ipc707,
                Ipc707Sil,
                Ivc632,
                Iqs450,
                Iqs900,
                Ils730,
            };
    }
}

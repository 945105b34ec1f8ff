/*
 * Builds a fixed, in-memory catalogue of sensor transducers and their selectable options, then
 * indexes both by Guid for lookup. Each TransducerOption pairs an id with default parameters for a
 * linear or tachometer signal converter: sensitivity, measuring range, and optionally an e0C
 * value, an output range and a conditioner list. Each public Transducer bundles one or more of
 * those options with family, output type, frequency and temperature ranges, a small text
 * dictionary and an array of AtexCertifications. Static initializers run top to bottom, so options
 * exist before the transducers that hold them, and AllTransducers is built last from the finished
 * transducers. The static constructor then walks AllTransducers once and fills two private
 * dictionaries, which GetTransducer and GetTransducerOption only read afterwards.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
	/// <summary>
	/// Every transducer and option is a get-only static property whose value is set once during
	/// type initialization. The class has no member that adds, removes or replaces an entry after
	/// that.
	/// </summary>
	public static class Transducers
	{
		#region Private Fields

		/// <summary>
		/// Standard acceleration of gravity, 9.80665 m/s². Multiplied by 1000 it gives 9806.65, the
		/// figure written literally as the factory sensitivity of every velocity option derived
		/// from a charge accelerometer further down.
		/// </summary>
		internal const double STANDARD_GRAVITY = 9.80665;
		/// <summary>
		/// Equals 1 / 9806.65, that is 1 / (1000 × STANDARD_GRAVITY). For example, 10 ×
		/// 0.000101971621 ≈ 0.0010197163, which is the sensitivity value written literally in
		/// Ca134VelocitySingleOption.
		/// </summary>
		private const double STANDARD_GRAVITY_CONVERSION_RATIO = 0.00010197162129779283;

		/// <summary>
		/// Maps Transducer.Id to its transducer and is filled only by the static constructor. A
		/// repeated Id makes Dictionary.Add throw there, and type initialization then fails.
		/// </summary>
		private static readonly Dictionary<Guid, Transducer> _transducers = new Dictionary<Guid, Transducer>();
		/// <summary>
		/// Maps option Id to option across every transducer, so an option id must be unique in the
		/// whole catalogue, not just within one transducer. It is filled in the same loop as
		/// _transducers.
		/// </summary>
		private static readonly Dictionary<Guid, TransducerOption> _transducerOptions = new Dictionary<Guid, TransducerOption>();

		#endregion

		#region Options

		#region Accelerometers

		#region Ce134

		/// <summary>
		/// Non-inverted linear defaults with a sensitivity of 5 µA per 1 g over ±400 g, which gives
		/// 400 × 5 µA = 2 mA each way, with 5 mA passed as e0C and a trailing 12–28 V range. The
		/// arguments are positional in the order invert, sensitivity, factorySensitivity, gain,
		/// range, e0C, the same order the named calls below spell out.
		/// </summary>
		internal static TransducerOption Ce134SingleOption { get; } = new TransducerOption(
			new Guid("2DC1ECA5-0282-43F3-B1D0-3CD8BB78EF7B"),
			new LinearSignalConverterDefaultParameters(
				"7618EEB4-DCDD-40BB-82F8-B8729A83F635",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 5, SystemUnitsProvider.Units.Microampere),
				null,
				null,
				new PhysicalValueRange(-400, 400, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(5, SystemUnitsProvider.Units.Milliampere, true)),
			new PhysicalValueRange(12, 28, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Ce281

		/// <summary>
		/// Same layout as Ce134SingleOption but at 10 µA per g over ±200 g. 200 × 10 µA again gives
		/// 2 mA each way, with the same 5 mA e0C and the same 12–28 V trailing range.
		/// </summary>
		internal static TransducerOption Ce281SingleOption { get; } = new TransducerOption(
			new Guid("02F51D35-E21E-45D8-A83D-77616C907284"),
			new LinearSignalConverterDefaultParameters(
				"403C7024-D7D1-47A3-B33E-0ACABBE82E07",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 10, SystemUnitsProvider.Units.Microampere),
				null,
				null,
				new PhysicalValueRange(-200, 200, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(5, SystemUnitsProvider.Units.Milliampere, true)),
			new PhysicalValueRange(12, 28, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Ce311

		/// <summary>
		/// 50 µA per g over ±40 g, and 40 × 50 µA = 2 mA. This is the same span as the Ce134 and
		/// Ce281 options, so the three differ only in sensitivity, range and ids.
		/// </summary>
		internal static TransducerOption Ce311SingleOption { get; } = new TransducerOption(
			new Guid("A3BF04E2-272B-4D03-B748-5FBCDABEB54E"),
			new LinearSignalConverterDefaultParameters(
				"730974B9-6DB9-488A-95A0-167149010CD3",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 50, SystemUnitsProvider.Units.Microampere),
				null,
				null,
				new PhysicalValueRange(-40, 40, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(5, SystemUnitsProvider.Units.Milliampere, true)),
			new PhysicalValueRange(12, 28, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Ce680 M511

		/// <summary>
		/// Named-argument form of the same constructor: 100 mV per g over ±80 g gives 80 × 0.1 V =
		/// 8 V each way, with 12 V as e0C. No commonOutputValueRange is passed, and the trailing
		/// range is 2–10 mA.
		/// </summary>
		internal static TransducerOption Ce680M511SingleOption { get; } = new TransducerOption(
			new Guid("32F0DCE1-00D5-4A35-8A5B-96A00834AD18"),
			new LinearSignalConverterDefaultParameters(
				"E28ED409-B5B1-4B24-A19A-41026FD5D52F",
				TransferFunctionTypes.LinearSignalConverter,
				invert: false,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 100, SystemUnitsProvider.Units.Millivolt),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(-80, 80, SystemUnitsProvider.Units.FreeFall),
				e0C: new PhysicalValue(12, SystemUnitsProvider.Units.Volt, true)),
			new PhysicalValueRange(2, 10, SystemUnitsProvider.Units.Milliampere));

		#endregion

		#region Ce680 M611

		/// <summary>
		/// Identical to Ce680M511SingleOption except for its two ids and a trailing range of 0.5–8
		/// mA instead of 2–10 mA.
		/// </summary>
		internal static TransducerOption Ce680M611SingleOption { get; } = new TransducerOption(
			new Guid("8DCDA494-3FE9-45F9-B83B-7D87092CA1A8"),
			new LinearSignalConverterDefaultParameters(
				"AE86B6CB-F243-47C4-B3EB-9744B60D44CC",
				TransferFunctionTypes.LinearSignalConverter,
				invert: false,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 100, SystemUnitsProvider.Units.Millivolt),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(-80, 80, SystemUnitsProvider.Units.FreeFall),
				e0C: new PhysicalValue(12, SystemUnitsProvider.Units.Volt, true)),
			new PhysicalValueRange(0.5f, 8, SystemUnitsProvider.Units.Milliampere));

		#endregion

		#region Ce620 B100

		/// <summary>
		/// Same converter values as Ce680M511SingleOption (100 mV per g, ±80 g, 12 V e0C, 2–10 mA
		/// trailing range), but passed positionally and with its own option Guid and converter
		/// string.
		/// </summary>
		internal static TransducerOption Ce620B100SingleOption { get; } = new TransducerOption(
			new Guid("9FF38DC6-8BED-4F8F-A0D6-F79D1624888A"),
			new LinearSignalConverterDefaultParameters(
				"6376DF75-598B-45D2-99F7-563E1B5DEC1A",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 100, SystemUnitsProvider.Units.Millivolt),
				null,
				null,
				new PhysicalValueRange(-80, 80, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(12, SystemUnitsProvider.Units.Volt, true)),
			new PhysicalValueRange(2, 10, SystemUnitsProvider.Units.Milliampere));

		#endregion

		#region Ce620 B500

		/// <summary>
		/// 500 mV per g over ±16 g gives 16 × 0.5 V = 8 V, the same span as the B100 option. The
		/// fivefold sensitivity is balanced by a fivefold smaller range (80 / 16 = 5).
		/// </summary>
		internal static TransducerOption Ce620B500SingleOption { get; } = new TransducerOption(
			new Guid("4B03A504-92CE-4393-B353-815959F903C4"),
			new LinearSignalConverterDefaultParameters(
				"FEBA0CE3-E648-45BA-BE9E-1CAA363F43C0",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 500, SystemUnitsProvider.Units.Millivolt),
				null,
				null,
				new PhysicalValueRange(-16, 16, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(12, SystemUnitsProvider.Units.Volt, true)),
			new PhysicalValueRange(2, 10, SystemUnitsProvider.Units.Milliampere));

		#endregion

		#region Se120

		/// <summary>
		/// 2 mA per g over ±4 g gives 4 × 2 = 8 mA each way. Around the 12 mA e0C that covers 4 to
		/// 20 mA, though no commonOutputValueRange is given. The trailing range is 15–36 V.
		/// </summary>
		internal static TransducerOption Se120SingleOption { get; } = new TransducerOption(
			new Guid("C90FCA46-AC79-40EB-87B3-164B5181F506"),
			new LinearSignalConverterDefaultParameters(
				"A9FB0CE2-1A57-4C60-9244-268B0EA78708",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 2, SystemUnitsProvider.Units.Milliampere),
				null,
				null,
				new PhysicalValueRange(-4, 4, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere, true)),
			new PhysicalValueRange(15, 36, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Ca134

		/// <summary>
		/// Charge-output form with 10 pC per g over ±500 g. There is no e0C, no output range and no
		/// trailing range, so TransducerOption receives only its id and the converter parameters.
		/// </summary>
		internal static TransducerOption Ca134SingleOption { get; } = new TransducerOption(
			new Guid("53C10C48-F8CF-4EFA-9EF6-353C116B41B6"),
			new LinearSignalConverterDefaultParameters(
				"7618EEB4-DCDD-40BB-82F8-B8729A83F635",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 10, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				new PhysicalValueRange(-500, 500, SystemUnitsProvider.Units.FreeFall)));

		#endregion

		#region Ca202
		/// <summary>
		/// 100 pC per g over ±400 g. Like every charge option in this file, it omits e0C and the
		/// trailing range.
		/// </summary>
		internal static TransducerOption Ca202SingleOption { get; } = new TransducerOption(
			new Guid("AA48D6E3-1C3D-4D2A-A46D-CC4E462D7D14"),
			new LinearSignalConverterDefaultParameters(
				"537AC379-B19B-4927-99CE-56016CC0830F",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 100, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				new PhysicalValueRange(-400, 400, SystemUnitsProvider.Units.FreeFall))
			);

		#endregion

		#region Ca280

		/// <summary>
		/// Same 100 pC per g as Ca202SingleOption, but over a wider ±500 g range.
		/// </summary>
		internal static TransducerOption Ca280SingleOption { get; } = new TransducerOption(
			new Guid("C3790414-AC91-4C1D-9C0A-41BD25395FBB"),
			new LinearSignalConverterDefaultParameters(
				"16B90A47-A37C-46A5-94BB-DAC50FA950D4",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 100, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				new PhysicalValueRange(-500, 500, SystemUnitsProvider.Units.FreeFall))
			);
		#endregion

		#region Ca306

		/// <summary>
		/// 50 pC per g over ±100 g, halfway in sensitivity between the Ca134 and Ca202 options.
		/// </summary>
		internal static TransducerOption Ca306SingleOption { get; } = new TransducerOption(
			new Guid("5072249D-B33B-4E5F-ACFC-EE61DE75BFE1"),
			new LinearSignalConverterDefaultParameters(
				"12B2DF07-D09C-4631-B92E-E2CC86F631BE",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 50, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				new PhysicalValueRange(-100, 100, SystemUnitsProvider.Units.FreeFall))
			);
		#endregion

		#region Ca901

		/// <summary>
		/// Same 10 pC per g as Ca134SingleOption, but over a smaller ±200 g range.
		/// </summary>
		internal static TransducerOption Ca901SingleOption { get; } = new TransducerOption(
			new Guid("7F6D4FC2-D39F-4375-8D78-F3F5C5F072EF"),
			new LinearSignalConverterDefaultParameters(
				"C4F0EA36-92A7-4E26-8AA6-EC2B6D4B91FC",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 10, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				new PhysicalValueRange(-200, 200, SystemUnitsProvider.Units.FreeFall))
			);
		#endregion

		#region Ce630B100

		/// <summary>
		/// Adds a commonOutputValueRange as the seventh converter argument, and the values agree:
		/// 80 g × 100 mV = 8 V, and 12 V ± 8 V gives exactly 4–20 V. Changing sensitivity, range or
		/// e0C alone would leave the output range no longer matching.
		/// </summary>
		internal static TransducerOption Ce630B100SingleOption { get; } = new TransducerOption(
			new Guid("85A9AC17-0976-446D-B16F-85B40362ED1E"),
			new LinearSignalConverterDefaultParameters(
				"712FEE0B-D172-481F-BED4-80D7E7ABB680",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 100, SystemUnitsProvider.Units.Millivolt),
				null,
				null,
				new PhysicalValueRange(-80, 80, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(12, SystemUnitsProvider.Units.Volt, true),
				new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Volt)),
			new PhysicalValueRange(2, 10, SystemUnitsProvider.Units.Milliampere));

		#endregion

		#region Ce630B500

		/// <summary>
		/// 500 mV per g over ±16 g gives 8 V each way. Around the 10 V e0C that yields 2–18 V,
		/// which is the output range passed here.
		/// </summary>
		internal static TransducerOption Ce630B500SingleOption { get; } = new TransducerOption(
			new Guid("733790EE-E536-421C-A157-794C098DA222"),
			new LinearSignalConverterDefaultParameters(
				"792FEE0C-623A-4C66-A155-5A654B142F07",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 500, SystemUnitsProvider.Units.Millivolt),
				null,
				null,
				new PhysicalValueRange(-16, 16, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(10, SystemUnitsProvider.Units.Volt, true),
				new PhysicalValueRange(2, 18, SystemUnitsProvider.Units.Volt)),
			new PhysicalValueRange(2, 10, SystemUnitsProvider.Units.Milliampere));

		#endregion

		#region Ce687B10

		/// <summary>
		/// Unipolar range of 0–10 g at 1.6 mA per g. 10 × 1.6 = 16 mA, added to the 4 mA e0C,
		/// reaches 20 mA, the top of the 4–20 mA output range. The trailing range is 10–30 V.
		/// </summary>
		internal static TransducerOption Ce687B10SingleOption { get; } = new TransducerOption(
			new Guid("EC7A24D5-ECA0-4559-B557-7DB3E32ED228"),
			new LinearSignalConverterDefaultParameters(
				"b9ab0878-8550-4c0f-8342-95579aae6ec9",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 1.6f, SystemUnitsProvider.Units.Milliampere),
				null,
				null,
				new PhysicalValueRange(0, 10, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, true),
				new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Milliampere)),
			new PhysicalValueRange(10, 30, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Ce687B20

		/// <summary>
		/// 0–20 g at 800 µA per g gives 20 × 0.8 mA = 16 mA. The same 4–20 mA output therefore
		/// covers twice the g range of Ce687B10SingleOption at half its sensitivity.
		/// </summary>
		internal static TransducerOption Ce687B20SingleOption { get; } = new TransducerOption(
			new Guid("d3bde463-d1a1-4876-a5cf-4c493727a3ed"),
			new LinearSignalConverterDefaultParameters(
				"ac8d78b3-39f8-4d7a-9e69-75cc53e04ee3",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 800, SystemUnitsProvider.Units.Microampere),
				null,
				null,
				new PhysicalValueRange(0, 20, SystemUnitsProvider.Units.FreeFall),
				new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, true),
				new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Milliampere)),
			new PhysicalValueRange(10, 30, SystemUnitsProvider.Units.Volt));

		#endregion

		#endregion

		#region Ce134

		/// <summary>
		/// Public accelerometer entry with one option, Ac output, 5 Hz–10 kHz, −55 to 350 °C, and
		/// two certifications. Its Guid is the key in _transducers, so GetTransducer finds it only
		/// by this exact value. The dictionary holds one text entry under the key "ATEX".
		/// </summary>
		public static Transducer Ce134 { get; } = new Transducer(
			new Guid("39840D9C-F30E-426A-9D65-6D7D5066C99B"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce134"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce134"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIC T5/T6 Ga IP65" } },
			TransducerDescriptions.Ce134,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(5, 10000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 350, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce134SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});

		#endregion

		#region Ce281

		/// <summary>
		/// Built like Ce134 around its own single option. Only the ids, the text entry, the
		/// description, and the frequency (3 Hz–10 kHz) and temperature (−55 to 260 °C) ranges
		/// differ.
		/// </summary>
		public static Transducer Ce281 { get; } = new Transducer(
			new Guid("5719C6E5-6E05-469E-929B-A894CF609E23"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce281"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce281"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIC/IIB T5/T6 Ga" } },
			TransducerDescriptions.Ce281,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(3, 10000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 260, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce281SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});

		#endregion

		#region Ce311
		/// <summary>
		/// Same pattern again: 2 Hz–8 kHz, −55 to 125 °C, ExIa and ExnA.
		/// </summary>
		public static Transducer Ce311 { get; } = new Transducer(
			new Guid("FF821E38-63C1-43C9-A042-26E3AB4BC7BF"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce311"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce311"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIB T4/T6 Ga" } },
			TransducerDescriptions.Ce311,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(2, 8000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 125, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce311SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Ce680 M511
		/// <summary>
		/// Shares TransducerDescriptions.Ce680 and its text entry with Ce680M611. It passes
		/// Array.Empty for certifications, which yields a cached empty array rather than null, so
		/// callers can enumerate it without a null check.
		/// </summary>
		public static Transducer Ce680M511 { get; } = new Transducer(
			new Guid("A42BB918-B84A-4C23-9A19-5BCAB04BECF5"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce680-M511"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce680"),
			new Dictionary<string, string>
			{ { "ATEX", "Versions A, B and C comply with SIL 2 requirements inclusive sensor cable." } },
			TransducerDescriptions.Ce680,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(1, 9000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-50, 120, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce680M511SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#region Ce680 M611
		/// <summary>
		/// Differs from Ce680M511 in its option, a 2 Hz–5 kHz frequency range and a −55 °C lower
		/// temperature. The two stay separate catalogue entries with separate Guids despite the
		/// shared description.
		/// </summary>
		public static Transducer Ce680M611 { get; } = new Transducer(
			new Guid("045BE658-F65D-4CCB-8283-C880E490FC2E"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce680+-+M611"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce680"),
			new Dictionary<string, string>
			{ { "ATEX", "Versions A, B and C comply with SIL 2 requirements inclusive sensor cable." } },
			TransducerDescriptions.Ce680,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(2, 5000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 120, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce680M611SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#region Ce620 B100
		/// <summary>
		/// Lists ExIa only. The B100 and B500 entries share TransducerDescriptions.Ce620 and are
		/// told apart by their options and ranges.
		/// </summary>
		public static Transducer Ce620B100 { get; } = new Transducer(
			new Guid("B144C5BA-8910-4CBB-AE62-260E9C8F84CC"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce620-B100"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce620"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIC/IIB T5/T6 Ga" } },
			TransducerDescriptions.Ce620,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(1, 9000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 120, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce620B100SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa
			});
		#endregion

		#region Ce620 B500
		/// <summary>
		/// Narrower 0.4 Hz–1.6 kHz frequency range and a 90 °C upper temperature compared with
		/// Ce620B100, with ExIa again as the only certification.
		/// </summary>
		public static Transducer Ce620B500 { get; } = new Transducer(
			new Guid("8605AB9A-D878-4647-BB2F-BC5C6D213A44"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce620-B500"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce620"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIC/IIB T5/T6 Ga" } },
			TransducerDescriptions.Ce620,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.4f, 1600, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 90, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce620B500SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa
			});
		#endregion

		#region Se 120

		/// <summary>
		/// The text entry is a plain note and the certification array is empty. The frequency range
		/// is 0.2–750 Hz and the temperature range 0–75 °C.
		/// </summary>
		public static Transducer Se120 { get; } = new Transducer(
			new Guid("3184086E-032B-41B6-B33E-C96A22926A12"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Se120"),
			new Uri("https://www.alrabex.ch/datasheets/Se120.pdf"),
			new Dictionary<string, string>
			{ { "ATEX", "not yet available" } },
			TransducerDescriptions.Se120,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.2f, 750, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(0, 75, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Se120SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#region Ca134
		/// <summary>
		/// Charge accelerometer entry. Ca134Velocity further down repeats these frequency,
		/// temperature and certification values under the velocity family, but with a different
		/// option.
		/// </summary>
		public static Transducer Ca134 { get; } = new Transducer(
			new Guid("7B34F1BE-A49C-4D1F-9DDD-F47486571A49"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca134"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ca134"),
			new Dictionary<string, string>
			{ { "ATEX", "emb I M2 Ex ia I Ma, II 1G Ex ia IIC/IIB T6 Ga" } },
			TransducerDescriptions.Ca134,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.5f, 6000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-50, 500, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca134SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Ca202
		/// <summary>
		/// Paired the same way with Ca202Velocity, which copies 0.5 Hz–5 kHz, −55 to 260 °C and
		/// both certifications.
		/// </summary>
		public static Transducer Ca202 { get; } = new Transducer(
			new Guid("56154E36-F4C1-438D-91F3-11FAB5F03EB8"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca202"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ca202"),
			new Dictionary<string, string>
			{ { "ATEX", "emb I M2 Ex ia I Ma, II 1G Ex ia IIC/IIB T6 Ga" } },
			TransducerDescriptions.Ca202,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.5f, 5000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 260, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca202SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Ca280

		/// <summary>
		/// 0.5 Hz–10 kHz, −60 to 260 °C, ExIa and ExnA. Ca280Velocity repeats these values.
		/// </summary>
		public static Transducer Ca280 { get; } = new Transducer(
			new Guid("63956880-2CBA-4ACA-8A7F-E078526F7C84"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca280"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ca280"),
			new Dictionary<string, string>
			{ { "ATEX", "I M2 Ex ia I Ma, II 1G Ex ia IIC/IIB T6 Ga" } },
			TransducerDescriptions.Ca280,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.5f, 10000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-60, 260, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca280SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Ca306

		/// <summary>
		/// Lists ExIa only, with 5 Hz–3 kHz and −55 to 500 °C. Ca306Velocity repeats these values.
		/// </summary>
		public static Transducer Ca306 { get; } = new Transducer(
			new Guid("48F19C63-246C-4D4C-B3D4-58320391D00C"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca306"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ca306"),
			new Dictionary<string, string>
			{ { "ATEX", "I M2 Ex ia I T6 Ma, II 1G Ex ia IIC/IIB T5/T6 Ga" } },
			TransducerDescriptions.Ca306,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(5, 3000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 500, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca306SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
			});
		#endregion

		#region Ca901

		/// <summary>
		/// Its −54 to 650 °C range has the highest upper temperature among the accelerometer
		/// entries. Ca901Velocity repeats it.
		/// </summary>
		public static Transducer Ca901 { get; } = new Transducer(
			new Guid("FB223961-0AB6-4A89-B25C-404EC82DDBD3"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca901"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ca901"),
			new Dictionary<string, string>
			{ { "ATEX", "I M2 Ex ia I T5/T6 Ma, II 1G Ex ia IIC/IIB T5/T6 Ga" } },
			TransducerDescriptions.Ca901,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(5, 3700, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-54, 650, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca901SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
			});
		#endregion

		#region Ce630B100
		/// <summary>
		/// Single-option entry whose option carries an explicit 4–20 V output range, unlike the
		/// Ce620B100 option with otherwise similar converter values.
		/// </summary>
		public static Transducer Ce630B100 { get; } = new Transducer(
			new Guid("0A708D18-87B2-44EE-9F2C-BBF362344614"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce630-B100"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce630"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIC T5/T6 Ga" } },
			TransducerDescriptions.Ce630,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(1, 8000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 120, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce630B100SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
			});

		#endregion

		#region Ce630B500
		/// <summary>
		/// Shares its description and text entry with Ce630B100. Its frequency and temperature
		/// ranges equal those of Ce620B500.
		/// </summary>
		public static Transducer Ce630B500 { get; } = new Transducer(
			new Guid("86EE617D-D329-4C07-B34C-707DE539FD8A"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce630-B500"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce630"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIC T5/T6 Ga" } },
			TransducerDescriptions.Ce630,
			SensorFamilies.Accelerometers,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.4f, 1600, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 90, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce630B500SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
			});

		#endregion

		#region Ce687B10
		/// <summary>
		/// Uses SensorOutputType.QuasiStaticDc rather than Ac. Its text dictionary is created empty
		/// through a collection initializer with no entries, and no certifications are passed.
		/// </summary>
		public static Transducer Ce687B10 { get; } = new Transducer(
			new Guid("0CE9A2B8-2CF4-4356-98AB-492917382283"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce687-B10"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce687"),
			new Dictionary<string, string>
			{ },
			TransducerDescriptions.Ce687,
			SensorFamilies.Accelerometers,
			SensorOutputType.QuasiStaticDc,
			new PhysicalValueRange(3, 10000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 90, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce687B10SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#region Ce687B20
		/// <summary>
		/// Same metadata as Ce687B10 and the same shared description. It differs only in its Guid
		/// and its 0–20 g option.
		/// </summary>
		public static Transducer Ce687B20 { get; } = new Transducer(
			new Guid("98594370-F5A7-44F9-911D-26F43984E0FE"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ce687-B20"),
			new Uri("https://www.alrabex.ch/acc-pic.php?prod=Ce687"),
			new Dictionary<string, string>
			{ },
			TransducerDescriptions.Ce687,
			SensorFamilies.Accelerometers,
			SensorOutputType.QuasiStaticDc,
			new PhysicalValueRange(3, 10000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 90, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ce687B20SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#endregion

		#region Pressure Sensors

		#region Cp103

		/// <summary>
		/// Charge-output pressure option at 232 pC per bar over ±20 bar. gain and
		/// factorySensitivity are passed by name, so the order they appear in here does not affect
		/// which parameter receives which null. range must be named as well because it follows
		/// them.
		/// </summary>
		internal static TransducerOption Cp103SingleOption { get; } = new TransducerOption(
			new Guid("985F9B05-B4D4-451A-B11A-E05E6F1FDE1F"),
			new LinearSignalConverterDefaultParameters(
				"47F8FED1-779C-40B3-B3D4-BC847823BC96",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.Bar, 232, SystemUnitsProvider.Units.PicoCoulomb),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-20, 20, SystemUnitsProvider.Units.Bar)));

		#endregion

		#region Cp211

		/// <summary>
		/// 25 pC per bar over ±250 bar, the lowest pressure sensitivity here paired with the widest
		/// range.
		/// </summary>
		internal static TransducerOption Cp211SingleOption { get; } = new TransducerOption(
			new Guid("AE076106-3DEF-4FCE-9A73-D661A14527CA"),
			new LinearSignalConverterDefaultParameters(
				"72473E4E-C91E-4264-8658-AD80CCB59840",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.Bar, 25, SystemUnitsProvider.Units.PicoCoulomb),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-250, 250, SystemUnitsProvider.Units.Bar)));

		#endregion

		#region Cp216

		/// <summary>
		/// 200 pC per bar over the same ±250 bar as Cp211SingleOption.
		/// </summary>
		internal static TransducerOption Cp216SingleOption { get; } = new TransducerOption(
			new Guid("5768E796-855B-4DFC-AA40-641C5C9C1F14"),
			new LinearSignalConverterDefaultParameters(
				"49f3fa41-efdb-42f9-bc92-615407be49ac",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.Bar, 200, SystemUnitsProvider.Units.PicoCoulomb),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-250, 250, SystemUnitsProvider.Units.Bar)));

		#endregion

		#region Cp235

		/// <summary>
		/// 750 pC per bar over ±20 bar, the highest charge sensitivity among the six pressure
		/// options.
		/// </summary>
		internal static TransducerOption Cp235SingleOption { get; } = new TransducerOption(
			new Guid("4ED25EB6-E24B-4553-922B-F1CCECB2D05C"),
			new LinearSignalConverterDefaultParameters(
				"D593F2A4-E93A-4CBC-9A75-39A376B58F9C",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.Bar, 750, SystemUnitsProvider.Units.PicoCoulomb),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-20, 20, SystemUnitsProvider.Units.Bar)));

		#endregion

		#region Cp502

		/// <summary>
		/// 90 pC per bar over ±50 bar.
		/// </summary>
		internal static TransducerOption Cp502SingleOption { get; } = new TransducerOption(
			new Guid("946F55E2-8DA1-4A8D-9710-450B47E0774F"),
			new LinearSignalConverterDefaultParameters(
				"E2B03D95-6193-4D22-B7D1-F6BD0645B6CD",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.Bar, 90, SystemUnitsProvider.Units.PicoCoulomb),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-50, 50, SystemUnitsProvider.Units.Bar)));

		#endregion

		#region Cp505

		/// <summary>
		/// Same sensitivity and range as Cp502SingleOption. It keeps its own option Guid and
		/// converter string, so both register separately.
		/// </summary>
		internal static TransducerOption Cp505SingleOption { get; } = new TransducerOption(
			new Guid("24E2CB06-3C4F-454E-B9CA-2A0E05D7402E"),
			new LinearSignalConverterDefaultParameters(
				"8850176C-D099-4F75-95EC-A953437FBB08",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.Bar, 90, SystemUnitsProvider.Units.PicoCoulomb),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-50, 50, SystemUnitsProvider.Units.Bar)));

		#endregion

		#region Cp103

		/// <summary>
		/// Pressure entries use SensorFamilies.PressureSensors with one option each. Cp103 lists
		/// ExIb and ExnA and covers 2 Hz–10 kHz and −54 to 650 °C.
		/// </summary>
		public static Transducer Cp103 { get; } = new Transducer(
			new Guid("F3303824-601B-4362-B693-79D014500014"),
			new Uri("https://www.alrabex.ch/index.php?menuid=115"),
			new Uri("https://www.alrabex.ch/datasheets/Cp103.pdf"),
			new Dictionary<string, string>
			{ { "ATEX", "II1/2G Ex ib IIB T6, II1/2G Ex nA llC T6" } },
			TransducerDescriptions.Cp103,
			SensorFamilies.PressureSensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(2, 10000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-54, 650, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Cp103SingleOption
			},
			new[]
			{
				AtexCertifications.ExIb,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Cp211

		/// <summary>
		/// −196 to 777 °C and 2 Hz–15 kHz, with ExIb as the only certification.
		/// </summary>
		public static Transducer Cp211 { get; } = new Transducer(
			new Guid("47E93819-3B29-4DF2-AE9A-FB64DA89D890"),
			new Uri("https://www.alrabex.ch/index.php?menuid=115"),
			new Uri("https://www.alrabex.ch/datasheets/Cp211.pdf"),
			new Dictionary<string, string>
			{ { "ATEX", "II1/2G Ex ib IIB T6" } },
			TransducerDescriptions.Cp211,
			SensorFamilies.PressureSensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(2, 15000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-196, 777, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Cp211SingleOption
			},
			new[]
			{
				AtexCertifications.ExIb,
			});
		#endregion

		#region Cp216

		/// <summary>
		/// ExIb only, −70 to 520 °C, 2 Hz–15 kHz.
		/// </summary>
		public static Transducer Cp216 { get; } = new Transducer(
			new Guid("FCACA8D6-D02F-40C2-8C25-D725732D53E5"),
			new Uri("https://www.alrabex.ch/index.php?menuid=115"),
			new Uri("https://www.alrabex.ch/datasheets/Cp216.pdf"),
			new Dictionary<string, string>
			{ { "ATEX", "II1/2G Ex ib IICT6" } },
			TransducerDescriptions.Cp216,
			SensorFamilies.PressureSensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(2, 15000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-70, 520, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Cp216SingleOption
			},
			new[]
			{
				AtexCertifications.ExIb,
			});

		#endregion

		#region Cp235

		/// <summary>
		/// ExIb and ExnA, −55 to 520 °C, 2 Hz–15 kHz.
		/// </summary>
		public static Transducer Cp235 { get; } = new Transducer(
			new Guid("3F4982A0-DC6E-4D14-8229-C1BB6DAC8A70"),
			new Uri("https://www.alrabex.ch/index.php?menuid=115"),
			new Uri("https://www.alrabex.ch/datasheets/Cp235.pdf"),
			new Dictionary<string, string>
			{ { "ATEX", "II1/2G Ex ib IIB T4, II1/2G Ex nA llC T4" } },
			TransducerDescriptions.Cp235,
			SensorFamilies.PressureSensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(2, 15000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 520, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Cp235SingleOption
			},
			new[]
			{
				AtexCertifications.ExIb,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Cp502

		/// <summary>
		/// Empty text dictionary and empty certification array. Its 0.5 Hz–20 kHz is the widest
		/// frequency range among the pressure entries.
		/// </summary>
		public static Transducer Cp502 { get; } = new Transducer(
			new Guid("713F97D9-3616-452F-9E92-0CB1A3066640"),
			new Uri("https://www.alrabex.ch/index.php?menuid=115"),
			new Uri("https://www.alrabex.ch/datasheets/Cp502.pdf"),
			new Dictionary<string, string>
			{ },
			TransducerDescriptions.Cp502,
			SensorFamilies.PressureSensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.5f, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-70, 520, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Cp502SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#region Cp505

		/// <summary>
		/// ExIb and ExnA, 2 Hz–15 kHz, −55 to 520 °C, the same ranges as Cp235.
		/// </summary>
		public static Transducer Cp505 { get; } = new Transducer(
			new Guid("AA9BC598-AA1F-4A1D-B773-65BF9C071AE3"),
			new Uri("https://www.alrabex.ch/index.php?menuid=115"),
			new Uri("https://www.alrabex.ch/datasheets/Cp505.pdf"),
			new Dictionary<string, string>
			{ { "ATEX", "II1/2G Ex ib IICT6, II1/2G Ex nA llC T6" } },
			TransducerDescriptions.Cp505,
			SensorFamilies.PressureSensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(2, 15000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 520, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Cp505SingleOption
			},
			new[]
			{
				AtexCertifications.ExIb,
				AtexCertifications.ExnA,
			});
		#endregion

		#endregion

		#region Velocity Sensors

		#region Cv210

		/// <summary>
		/// Inverted defaults whose sensitivity has equal input and output, 1 mm/s to 1 mm/s, over
		/// ±100 mm/s. It has no e0C and no trailing range.
		/// </summary>
		internal static TransducerOption Cv210SingleOption { get; } = new TransducerOption(
			new Guid("EE23DE7A-F95F-41FF-A9CC-D0B6152B1F89"),
			new LinearSignalConverterDefaultParameters(
				"54EE4FF4-66D6-46D2-B3F6-D5BCC2B6CD5B",
				TransferFunctionTypes.LinearSignalConverter,
				true,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 1, SystemUnitsProvider.Units.MillimeterPerSecond),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-100, 100, SystemUnitsProvider.Units.MillimeterPerSecond)));

		#endregion

		#region Cv213

		/// <summary>
		/// 20 mV per mm/s over ±1000 mm/s, so full scale is 1000 × 20 mV = 20 V each way.
		/// </summary>
		internal static TransducerOption Cv213SingleOption { get; } = new TransducerOption(
			new Guid("AD2169C2-9C82-477A-AFD8-7AEADA206E25"),
			new LinearSignalConverterDefaultParameters(
				"546BDDA4-9DC1-40AB-A228-623A9EAD3991",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 20, SystemUnitsProvider.Units.Millivolt),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-1000, 1000, SystemUnitsProvider.Units.MillimeterPerSecond)));

		#endregion

		#region Cv214

		/// <summary>
		/// Same converter values as Cv213SingleOption. Only the option Guid and the converter
		/// string differ.
		/// </summary>
		internal static TransducerOption Cv214SingleOption { get; } = new TransducerOption(
			new Guid("AD00F304-5600-4B2E-9F97-FABC2F38D7B6"),
			new LinearSignalConverterDefaultParameters(
				"1BDABAA8-35BC-4344-912C-350E9E7F28A4",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 20, SystemUnitsProvider.Units.Millivolt),
				gain: null,
				factorySensitivity: null,
				range: new PhysicalValueRange(-1000, 1000, SystemUnitsProvider.Units.MillimeterPerSecond)));

		#endregion

		#region Pv102

		/// <summary>
		/// 3.94 mV per mm/s over ±1270 mm/s gives 1270 × 3.94 = 5003.8 mV, about 5 V each way.
		/// There is no e0C, but there is a trailing 2–10 mA range.
		/// </summary>
		internal static TransducerOption Pv102SingleOption { get; } = new TransducerOption(
			new Guid("AC68B0C5-BF57-447A-8A38-C245D461253A"),
			new LinearSignalConverterDefaultParameters(
				"63211e99-286b-4d06-885b-8c406724bd6d",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 3.94f, SystemUnitsProvider.Units.Millivolt),
				null,
				null,
				new PhysicalValueRange(-1270, 1270, SystemUnitsProvider.Units.MillimeterPerSecond)),
			new PhysicalValueRange(2, 10, SystemUnitsProvider.Units.Milliampere));

		#endregion

		#region Ve210

		/// <summary>
		/// Negative sensitivity of −50 µA per mm/s over ±100 mm/s. 100 × 50 µA = 5 mA, and −12 mA ±
		/// 5 mA gives the −17 to −7 mA output range. The trailing −30 to −18 V range is shared with
		/// Ve210B2Option.
		/// </summary>
		internal static TransducerOption Ve210B1Option { get; } = new TransducerOption(
			new Guid("E5F2F0E9-10F5-4AD7-A53A-1233F19759D4"),
			new LinearSignalConverterDefaultParameters(
				"d75ab9fe-c2cf-4c21-86f0-74c32b2b5af3",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, -50, SystemUnitsProvider.Units.Microampere),
				null,
				null,
				new PhysicalValueRange(-100, 100, SystemUnitsProvider.Units.MillimeterPerSecond),
				new PhysicalValue(-12, SystemUnitsProvider.Units.Milliampere, true),
				new PhysicalValueRange(-17, -7, SystemUnitsProvider.Units.Milliampere)),
			new PhysicalValueRange(-30, -18, SystemUnitsProvider.Units.Volt));

		/// <summary>
		/// Millivolt counterpart of Ve210B1Option: −50 mV per mm/s over ±100 mm/s gives 5 V, and
		/// −7.5 V ± 5 V gives the −12.5 to −2.5 V output range.
		/// </summary>
		internal static TransducerOption Ve210B2Option { get; } = new TransducerOption(
			new Guid("263D4D42-1EEF-4B19-8056-0F250C87B906"),
			new LinearSignalConverterDefaultParameters(
				"7d08f426-131a-46b7-80bd-949535a67515",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, -50, SystemUnitsProvider.Units.Millivolt),
				null,
				null,
				new PhysicalValueRange(-100, 100, SystemUnitsProvider.Units.MillimeterPerSecond),
				new PhysicalValue(-7.5f, SystemUnitsProvider.Units.Volt, true),
				new PhysicalValueRange(-12.5f, -2.5f, SystemUnitsProvider.Units.Volt)),
			new PhysicalValueRange(-30, -18, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Ca134

		/// <summary>
		/// Velocity form of the Ca134 option, reusing its converter string. The sensitivity is 10
		/// pC/g ÷ 9806.65 = 0.0010197163 pC·s per mm/s. The second Sensitivity fills the
		/// factorySensitivity slot with 9806.65 pC per g, equal to 1000 × STANDARD_GRAVITY. gain,
		/// range and e0C are null, so no measuring range is set.
		/// </summary>
		internal static TransducerOption Ca134VelocitySingleOption { get; } = new TransducerOption(
			new Guid("D0DB4F7F-3B2C-4EFB-9F02-84C43AFE4878"),
			new LinearSignalConverterDefaultParameters(
				"7618EEB4-DCDD-40BB-82F8-B8729A83F635",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 0.0010197163f, SystemUnitsProvider.Units.PicoCoulombSecond),
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 9806.65f, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				null));

		#endregion

		#region Ca202

		/// <summary>
		/// Reuses the Ca202 converter string. 100 pC/g ÷ 9806.65 = 0.010197162, with the same
		/// factory sensitivity and null tail as the Ca134 velocity option.
		/// </summary>
		internal static TransducerOption Ca202VelocitySingleOption { get; } = new TransducerOption(
			new Guid("640BD87B-6172-423A-A56E-4EBF0E01F8F6"),
			new LinearSignalConverterDefaultParameters(
				"537AC379-B19B-4927-99CE-56016CC0830F",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 0.010197162f, SystemUnitsProvider.Units.PicoCoulombSecond),
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 9806.65f, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				null));
		#endregion

		#region Ca280

		/// <summary>
		/// Also derived from 100 pC/g, so it carries the same 0.010197162 as
		/// Ca202VelocitySingleOption, here tied to the Ca280 converter string.
		/// </summary>
		internal static TransducerOption Ca280VelocitySingleOption { get; } = new TransducerOption(
			new Guid("E39336F5-3081-4339-A182-3F69A28B930F"),
			new LinearSignalConverterDefaultParameters(
				"16B90A47-A37C-46A5-94BB-DAC50FA950D4",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 0.010197162f, SystemUnitsProvider.Units.PicoCoulombSecond),
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 9806.65f, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				null));
		#endregion

		#region Ca306

		/// <summary>
		/// 50 pC/g ÷ 9806.65 = 0.005098581, with the Ca306 converter string and the shared 9806.65
		/// factory sensitivity.
		/// </summary>
		internal static TransducerOption Ca306VelocitySingleOption { get; } = new TransducerOption(
			new Guid("9EB65C36-1BEC-47F6-88CC-23EE10916A37"),
			new LinearSignalConverterDefaultParameters(
				"12B2DF07-D09C-4631-B92E-E2CC86F631BE",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 0.005098581f, SystemUnitsProvider.Units.PicoCoulombSecond),
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 9806.65f, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				null));
		#endregion

		#region Ca901

		/// <summary>
		/// Derived from 10 pC/g, giving the same 0.0010197163 as the Ca134 velocity option, with
		/// the Ca901 converter string.
		/// </summary>
		internal static TransducerOption Ca901VelocitySingleOption { get; } = new TransducerOption(
			new Guid("ABB09A42-8E78-4046-94B4-2904C7A807AA"),
			new LinearSignalConverterDefaultParameters(
				"C4F0EA36-92A7-4E26-8AA6-EC2B6D4B91FC",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 0.0010197163f, SystemUnitsProvider.Units.PicoCoulombSecond),
				new Sensitivity(1, SystemUnitsProvider.Units.FreeFall, 9806.65f, SystemUnitsProvider.Units.PicoCoulomb),
				null,
				null,
				null));
		#endregion

		#region Pv660
		/// <summary>
		/// 4 mV per mm/s over ±1250 mm/s gives 1250 × 4 mV = 5 V. With the 10 V e0C this yields the
		/// 5–15 V output range. The trailing range is 2–20 mA.
		/// </summary>
		internal static TransducerOption Pv660SingleOption { get; } = new TransducerOption(
			new Guid("E13B8DAC-BD08-4224-A90B-6296C49BFE75"),
			new LinearSignalConverterDefaultParameters(
				"07BE2E8E-6EE9-4DC9-AFE7-47C18060C12A",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 4, SystemUnitsProvider.Units.Millivolt),
				null,
				null,
				new PhysicalValueRange(-1250, 1250, SystemUnitsProvider.Units.MillimeterPerSecond),
				new PhysicalValue(10, SystemUnitsProvider.Units.Volt, true),
				new PhysicalValueRange(5, 15, SystemUnitsProvider.Units.Volt)),
			new PhysicalValueRange(2, 20, SystemUnitsProvider.Units.Milliampere));

		#endregion

		#region Pv685 B20

		/// <summary>
		/// 0–20 mm/s at 800 µA per mm/s gives 20 × 0.8 = 16 mA above the 4 mA e0C, reaching 20 mA,
		/// the top of the 4–20 mA output range.
		/// </summary>
		internal static TransducerOption Pv685B20SingleOption { get; } = new TransducerOption(
			new Guid("E7A06F17-B89F-4686-9A7A-8572A8037E2D"),
			new LinearSignalConverterDefaultParameters(
				"811a1029-84b4-4acb-8f72-14749c765d6d",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 800, SystemUnitsProvider.Units.Microampere),
				null,
				null,
				new PhysicalValueRange(0, 20, SystemUnitsProvider.Units.MillimeterPerSecond),
				new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, true),
				new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Milliampere)),
			new PhysicalValueRange(10, 30, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Pv685 B25

		/// <summary>
		/// 640 µA × 25 mm/s = 16 mA, the same output span as the B20 option over a larger velocity
		/// range.
		/// </summary>
		internal static TransducerOption Pv685B25SingleOption { get; } = new TransducerOption(
			new Guid("c4e88a62-5752-4d11-9b8f-1672e27a72fe"),
			new LinearSignalConverterDefaultParameters(
				"fb49b187-3a93-4d5c-b7f3-215a020fdc7c",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 640, SystemUnitsProvider.Units.Microampere),
				null,
				null,
				new PhysicalValueRange(0, 25, SystemUnitsProvider.Units.MillimeterPerSecond),
				new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, true),
				new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Milliampere)),
			new PhysicalValueRange(10, 30, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Pv685 B50

		/// <summary>
		/// 320 µA × 50 mm/s = 16 mA. Across the three Pv685 options, sensitivity times the range
		/// top stays 16 mA, so each spans the whole 4–20 mA output.
		/// </summary>
		internal static TransducerOption Pv685B50SingleOption { get; } = new TransducerOption(
			new Guid("c4d670c4-6a0a-4742-baef-cc330d42d603"),
			new LinearSignalConverterDefaultParameters(
				"bf006805-e51e-43b8-939e-b7ae9321b9bf",
				TransferFunctionTypes.LinearSignalConverter,
				false,
				new Sensitivity(1, SystemUnitsProvider.Units.MillimeterPerSecond, 320, SystemUnitsProvider.Units.Microampere),
				null,
				null,
				new PhysicalValueRange(0, 50, SystemUnitsProvider.Units.MillimeterPerSecond),
				new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, true),
				new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Milliampere)),
			new PhysicalValueRange(10, 30, SystemUnitsProvider.Units.Volt));

		#endregion

		#region Cv210

		/// <summary>
		/// The text dictionary and the certification array are independent of each other: here the
		/// text entry is non-empty while the array is empty. The frequency range is 1–400 Hz.
		/// </summary>
		public static Transducer Cv210 { get; } = new Transducer(
			new Guid("8253B28E-7EDA-4604-A066-630C94D9438F"),
			new Uri("https://www.alrabex.ch/datasheets/Cv210.pdf"),
			new Uri("https://www.alrabex.ch/vel-pic.php?prod=Cv210"),
			new Dictionary<string, string>
			{ { "ATEX", "Yes" } },
			TransducerDescriptions.Cv210,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(1, 400, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-10, 100, SystemUnitsProvider.Units.Celsius),
			new[]
			{
					Cv210SingleOption
			},
			Array.Empty<AtexCertification>());

		#endregion

		#region Cv213

		/// <summary>
		/// 10 Hz–1 kHz, −29 to 204 °C, ExIa only.
		/// </summary>
		public static Transducer Cv213 { get; } = new Transducer(
			new Guid("619D5B3F-F247-40A7-A6AE-D0B4F3F9295A"),
			new Uri("https://www.alrabex.ch/datasheets/Cv213.pdf"),
			new Uri("https://www.alrabex.ch/vel-pic.php?prod=Cv213"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIC T4 Ga, II1D Ex iaD 20 T 85 IP66" } },
			TransducerDescriptions.Cv213,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(10, 1000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-29, 204, SystemUnitsProvider.Units.Celsius),
			new[]
			{
					Cv213SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
			});

		#endregion

		#region Cv214

		/// <summary>
		/// Differs from Cv213 only in its ids, description, option and a 121 °C upper temperature.
		/// </summary>
		public static Transducer Cv214 { get; } = new Transducer(
			new Guid("AB469508-1C49-4675-95CE-D94DFEE08CC1"),
			new Uri("https://www.alrabex.ch/datasheets/Cv214.pdf"),
			new Uri("https://www.alrabex.ch/vel-pic.php?prod=Cv214"),
			new Dictionary<string, string>
			{ { "ATEX", "II1G Ex ia IIC T4 Ga, II1D Ex iaD 20 T 85 IP66" } },
			TransducerDescriptions.Cv214,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(10, 1000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-29, 121, SystemUnitsProvider.Units.Celsius),
			new[]
			{
					Cv214SingleOption
			},
			new[]
			{
					AtexCertifications.ExIa,
				});

		#endregion

		#region Pv102

		/// <summary>
		/// The only entry in this file that lists AtexCertifications.ExnC, alongside ExIa and ExnA.
		/// It covers 6 Hz–2.5 kHz.
		/// </summary>
		public static Transducer Pv102 { get; } = new Transducer(
			new Guid("746AC026-391B-42E8-94D7-FC2B8B51C386"),
			new Uri("https://www.alrabex.ch/datasheets/Pv102.pdf"),
			new Uri("https://www.alrabex.ch/vel-pic.php?prod=Pv102"),
			new Dictionary<string, string>
			{
				{ "ATEX",  "II3G Ex nA IIB T4 Gc" }
			},
			TransducerDescriptions.Pv102,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(6, 2500, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-50, 120, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Pv102SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
				AtexCertifications.ExnC,
			});

		#endregion

		#region Ve210

		/// <summary>
		/// Holds two options, B1 and B2, and passes availableAsDual: true as a named argument.
		/// Ae119 is the only other entry that does so. The certification array is empty.
		/// </summary>
		public static Transducer Ve210 { get; } = new Transducer(
			new Guid("86E6BE5C-20F6-4121-870B-79677B76D340"),
			new Uri("https://www.alrabex.ch/datasheets/Ve210.pdf"),
			new Uri("https://www.alrabex.ch/vel-pic.php?prod=Ve210-B1"),
			new Dictionary<string, string>
			{ { "ATEX", "Intrinsic safety requires the use of special monitor DET" } },
			TransducerDescriptions.Ve210,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.5f, 400, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-25, 80, SystemUnitsProvider.Units.Celsius),
			new[]
			{
					Ve210B1Option,
					Ve210B2Option,
			}, Array.Empty<AtexCertification>(), availableAsDual: true);


		#endregion

		#region Ca134 Velocity

		/// <summary>
		/// Same frequency, temperature and certification data as Ca134, but in the velocity family
		/// and pointing at Ca134VelocitySingleOption. Its separate Guid and option Guid keep both
		/// entries distinct in the two lookup tables.
		/// </summary>
		public static Transducer Ca134Velocity { get; } = new Transducer(
			new Guid("82B02F12-F3C1-41E5-8DC1-475DF615FB5E"),
			new Uri("https://www.alrabex.ch/datasheets/Ve210.pdf"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca134"),
			new Dictionary<string, string>
			{ { "ATEX", "emb I M2 Ex ia I Ma, II 1G Ex ia IIC/IIB T6 Ga" } },
			TransducerDescriptions.Ca134,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.5f, 6000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-50, 500, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca134VelocitySingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Ca202 Velocity

		/// <summary>
		/// Velocity-family mirror of Ca202 with the Ca202 velocity option.
		/// </summary>
		public static Transducer Ca202Velocity { get; } = new Transducer(
			new Guid("7B5D027F-E630-42E0-9B77-49787DE3119A"),
			new Uri("https://www.alrabex.ch/datasheets/Ve210.pdf"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca202"),
			new Dictionary<string, string>
			{ { "ATEX", "emb I M2 Ex ia I Ma, II 1G Ex ia IIC/IIB T6 Ga" } },
			TransducerDescriptions.Ca202,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.5f, 5000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 260, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca202VelocitySingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Ca280 Velocity

		/// <summary>
		/// Velocity-family mirror of Ca280 with the Ca280 velocity option.
		/// </summary>
		public static Transducer Ca280Velocity { get; } = new Transducer(
			new Guid("3C5EF678-8E4B-468E-8335-1E00BFADAF9F"),
			new Uri("https://www.alrabex.ch/datasheets/Ve210.pdf"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca280"),
			new Dictionary<string, string>
			{ { "ATEX", "I M2 Ex ia I Ma, II 1G Ex ia IIC/IIB T6 Ga" } },
			TransducerDescriptions.Ca280,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(0.5f, 10000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-60, 260, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca280VelocitySingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Ca306 Velocity

		/// <summary>
		/// Velocity-family mirror of Ca306, ExIa only.
		/// </summary>
		public static Transducer Ca306Velocity { get; } = new Transducer(
			new Guid("B93551B9-C565-4FD7-A0BC-4A95AD8CFFF2"),
			new Uri("https://www.alrabex.ch/datasheets/Ve210.pdf"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca306"),
			new Dictionary<string, string>
			{ { "ATEX", "I M2 Ex ia I T6 Ma, II 1G Ex ia IIC/IIB T5/T6 Ga" } },
			TransducerDescriptions.Ca306,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(5, 3000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 500, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca306VelocitySingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
			});
		#endregion

		#region Ca901 Velocity

		/// <summary>
		/// Velocity-family mirror of Ca901, ExIa only.
		/// </summary>
		public static Transducer Ca901Velocity { get; } = new Transducer(
			new Guid("A1A09A11-43C9-4F56-9B03-79F5050B63FF"),
			new Uri("https://www.alrabex.ch/datasheets/Ve210.pdf"),
			new Uri("https://www.alrabex.ch/acc-type.php?prod=Ca901"),
			new Dictionary<string, string>
			{ { "ATEX", "I M2 Ex ia I T5/T6 Ma, II 1G Ex ia IIC/IIB T5/T6 Ga" } },
			TransducerDescriptions.Ca901,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(5, 3700, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-54, 650, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ca901VelocitySingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
			});
		#endregion

		#region Pv660

		/// <summary>
		/// The Guid string mixes upper- and lower-case hex digits, which the Guid(string)
		/// constructor accepts. The frequency range is given in kilohertz, 2.5–3.5 kHz, rather than
		/// in hertz like the other entries.
		/// </summary>
		public static Transducer Pv660 { get; } = new Transducer(
			new Guid("24277201-4CA6-4992-91CD-43e6987e4420"),
			new Uri("https://www.alrabex.ch/conditioners/pv660.pdf"),
			new Uri("https://www.alrabex.ch/doc/GL17527.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Pv660,
			SensorFamilies.VelocitySensors,
			SensorOutputType.Ac,
			new PhysicalValueRange(2.5f, 3.5f, SystemUnitsProvider.Units.Kilohertz),
			new PhysicalValueRange(-55, 120, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Pv660SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#region Pv685 B20

		/// <summary>
		/// QuasiStaticDc output. The three Pv685 entries share a description, frequency and
		/// temperature ranges, and differ in their Guids and options.
		/// </summary>
		public static Transducer Pv685B20 { get; } = new Transducer(
			new Guid("03764128-05F4-4482-86AA-93626B287427"),
			new Uri("https://www.alrabex.ch/conditioners/pv685b.pdf"),
			new Uri("https://www.alrabex.ch/doc/GL17530.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Pv685B,
			SensorFamilies.VelocitySensors,
			SensorOutputType.QuasiStaticDc,
			new PhysicalValueRange(3, 1000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 90, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Pv685B20SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#region Pv685 B25

		/// <summary>
		/// Same metadata as Pv685B20; only the Guid and the 0–25 mm/s option differ.
		/// </summary>
		public static Transducer Pv685B25 { get; } = new Transducer(
			new Guid("67049636-CEB8-4863-9FCE-291A3F15AA4F"),
			new Uri("https://www.alrabex.ch/conditioners/pv685b.pdf"),
			new Uri("https://www.alrabex.ch/doc/GL17530.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Pv685B,
			SensorFamilies.VelocitySensors,
			SensorOutputType.QuasiStaticDc,
			new PhysicalValueRange(3, 1000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 90, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Pv685B25SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#region Pv685 B50

		/// <summary>
		/// Same metadata again, with the 0–50 mm/s option.
		/// </summary>
		public static Transducer Pv685B50 { get; } = new Transducer(
			new Guid("280F3180-22C1-4577-8CDD-A20A54F8E87C"),
			new Uri("https://www.alrabex.ch/conditioners/pv685b.pdf"),
			new Uri("https://www.alrabex.ch/doc/GL17530.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Pv685B,
			SensorFamilies.VelocitySensors,
			SensorOutputType.QuasiStaticDc,
			new PhysicalValueRange(3, 1000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-55, 90, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Pv685B50SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#endregion

		#region Proximity Probes

		#region Tq401

		/// <summary>
		/// Inverted defaults with a 1 µm to 1 µm sensitivity over 0.2–2.2 mm, a 2 mm span.
		/// availableConditioners is a lambda, so the four Conditioners members are read only when
		/// the delegate runs, not during this class's initialization. Each call returns a new
		/// array.
		/// </summary>
		internal static TransducerOption Tq401SingleOption { get; } = new TransducerOption(
			new Guid("2E31CA26-BF44-4D16-9C32-E0A990374EB1"),
			new LinearSignalConverterDefaultParameters(
				"E006C1A2-84E7-46EF-9F51-E315629FDA2C",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.2f, 2.2f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
						new ConditionerOption[] {
							Conditioners.Iqs450B11Tq401Option,Conditioners.Iqs450B12Tq401Option,Conditioners.Iqs900B11Tq401Option,Conditioners.Iqs900B12Tq401Option});


		#endregion

		#region Tq402

		/// <summary>
		/// 0.15–2.15 mm, a 2 mm span, with the B21/B22 conditioners. The Tq412, Tq442, Tq902 and
		/// Tq912 2 mm options list the same four conditioners.
		/// </summary>
		internal static TransducerOption Tq402Option2Micrometer { get; } = new TransducerOption(
			new Guid("EF1060FD-7D2C-493F-ACE5-49A78FA68BE1"),
			new LinearSignalConverterDefaultParameters(
				"4F3D8FCE-73AB-4DF0-B33E-FBAB6922BE8E",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B21Tq402Tq412Tq442Option,Conditioners.Iqs450B22Tq402Tq412Tq442Option,
					Conditioners.Iqs900B21Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B22Tq402Tq412Tq442Tq902Tq912Option
				});

		/// <summary>
		/// 0.3–4.3 mm, a 4 mm span, with the B23/B24 conditioners that the other 4 mm options of
		/// this probe group also list.
		/// </summary>
		internal static TransducerOption Tq402Option4Micrometer { get; } = new TransducerOption(
			new Guid("BFF5128F-F492-45F7-8687-7098F6760F3D"),
			new LinearSignalConverterDefaultParameters(
				"ABBD9968-9708-4CED-8AE4-D4DFBD08ECE7",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B23Tq402Tq412Tq442Option,Conditioners.Iqs450B24Tq402Tq412Tq442Option,
					Conditioners.Iqs900B23Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B24Tq402Tq412Tq442Tq902Tq912Option
				});


		#endregion

		#region Tq403

		/// <summary>
		/// 0.75–12.75 mm, a 12 mm span, with its own B31/B32 Tq403 conditioners.
		/// </summary>
		internal static TransducerOption Tq403SingleOption { get; } = new TransducerOption(
			new Guid("BFC435D5-C6A4-4669-8E4C-620579129E47"),
			new LinearSignalConverterDefaultParameters(
				"01593F5F-CCE7-4CD2-AF4E-648951C14249",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.75f, 12.75f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B31Tq403Option, Conditioners.Iqs450B32Tq403Option,
					Conditioners.Iqs900B31Tq403Option,Conditioners.Iqs900B32Tq403Option
				});


		#endregion

		#region Tq412

		/// <summary>
		/// Same range and conditioner list as Tq402Option2Micrometer under different ids.
		/// </summary>
		internal static TransducerOption Tq412Option2Micrometer { get; } = new TransducerOption(
			new Guid("4E07FAE7-A335-493E-8BF3-DC0335EB866F"),
			new LinearSignalConverterDefaultParameters(
				"7995E44F-21A8-4E9A-9FC7-FBBBDEEE04B8",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B21Tq402Tq412Tq442Option,Conditioners.Iqs450B22Tq402Tq412Tq442Option,
					Conditioners.Iqs900B21Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B22Tq402Tq412Tq442Tq902Tq912Option
				});

		/// <summary>
		/// Same range and conditioner list as Tq402Option4Micrometer under different ids.
		/// </summary>
		internal static TransducerOption Tq412Option4Micrometer { get; } = new TransducerOption(
			new Guid("9CDB7E85-7044-454D-9BB6-5DC98C228438"),
			new LinearSignalConverterDefaultParameters(
				"E39B04D2-7477-4419-90CA-60D72734F99F",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B23Tq402Tq412Tq442Option,Conditioners.Iqs450B24Tq402Tq412Tq442Option,
					Conditioners.Iqs900B23Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B24Tq402Tq412Tq442Tq902Tq912Option
				});


		#endregion

		#region Tq422

		/// <summary>
		/// Starts at zero, 0–2 mm, and uses the Tq422/Tq432 conditioner set instead of the Tq402
		/// one.
		/// </summary>
		internal static TransducerOption Tq422Option2Micrometer { get; } = new TransducerOption(
			new Guid("4CC08631-8F80-46D9-80AE-4302822477C8"),
			new LinearSignalConverterDefaultParameters(
				"F6B07E9E-A243-46C3-9D83-28E458B7ACE8",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0, 2, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B21Tq422Tq432Option,Conditioners.Iqs450B22Tq422Tq432Option,
					Conditioners.Iqs900B21Tq422Tq432Option,Conditioners.Iqs900B22Tq422Tq432Option
				});

		/// <summary>
		/// 0–4 mm with the B23/B24 Tq422/Tq432 conditioners.
		/// </summary>
		internal static TransducerOption Tq422Option4Micrometer { get; } = new TransducerOption(
			new Guid("55B8B225-153B-4AEC-ABD3-CA86C5CC5173"),
			new LinearSignalConverterDefaultParameters(
				"941D0355-5A6F-40FB-9C5E-BC07041323CC",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0, 4, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B23Tq422Tq432Option,Conditioners.Iqs450B24Tq422Tq432Option,
					Conditioners.Iqs900B23Tq422Tq432Option,Conditioners.Iqs900B24Tq422Tq432Option
				});


		#endregion

		#region Tq423

		/// <summary>
		/// 0.15–12.15 mm, a 12 mm span, with Tq423-specific conditioners.
		/// </summary>
		internal static TransducerOption Tq423SingleOption { get; } = new TransducerOption(
			new Guid("FB319EE1-CA78-4327-8673-FDBF2B6F2BC2"),
			new LinearSignalConverterDefaultParameters(
				"2443ADE1-06CF-4E1D-A1A4-4F3CF2829125",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.15f, 12.15f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B31Tq423Option,Conditioners.Iqs450B32Tq423Option,
					Conditioners.Iqs900B31Tq423Option,Conditioners.Iqs900B32Tq423Option
				});


		#endregion

		#region Tq432

		/// <summary>
		/// Same range and conditioners as Tq422Option2Micrometer; only the ids differ.
		/// </summary>
		internal static TransducerOption Tq432Option2Micrometer { get; } = new TransducerOption(
			new Guid("DC4147B0-D8DE-4396-98AA-1AC4FFA69FD2"),
			new LinearSignalConverterDefaultParameters(
				"D52E201A-C3E1-4582-B9B9-BFD3CB62BDB1",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0, 2, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B21Tq422Tq432Option,Conditioners.Iqs450B22Tq422Tq432Option,
					Conditioners.Iqs900B21Tq422Tq432Option,Conditioners.Iqs900B22Tq422Tq432Option
				});

		/// <summary>
		/// Same range and conditioners as Tq422Option4Micrometer; only the ids differ.
		/// </summary>
		internal static TransducerOption Tq432Option4Micrometer { get; } = new TransducerOption(
			new Guid("D26423DD-B775-427D-9B44-050591DBCAEE"),
			new LinearSignalConverterDefaultParameters(
				"1F7D27FA-C4BE-44B7-A4EB-190C31CC4A0A",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0, 4, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B23Tq422Tq432Option,Conditioners.Iqs450B24Tq422Tq432Option,
					Conditioners.Iqs900B23Tq422Tq432Option,Conditioners.Iqs900B24Tq422Tq432Option
				});

		#endregion

		#region Tq442

		/// <summary>
		/// Copies Tq402Option2Micrometer apart from its option Guid and converter string.
		/// </summary>
		internal static TransducerOption Tq442Option2Micrometer { get; } = new TransducerOption(
			new Guid("D89F831E-C30A-44AD-8C8F-C19BEB322511"),
			new LinearSignalConverterDefaultParameters(
				"B74315A1-AB75-439D-A5D6-388118B193F9",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B21Tq402Tq412Tq442Option,Conditioners.Iqs450B22Tq402Tq412Tq442Option,
					Conditioners.Iqs900B21Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B22Tq402Tq412Tq442Tq902Tq912Option
				});

		/// <summary>
		/// Copies Tq402Option4Micrometer apart from its option Guid and converter string.
		/// </summary>
		internal static TransducerOption Tq442Option4Micrometer { get; } = new TransducerOption(
			new Guid("477A2498-5F2B-4889-BF3A-1585E61EF460"),
			new LinearSignalConverterDefaultParameters(
				"7B54086C-4A67-4AEF-AC29-D89ED513BE96",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B23Tq402Tq412Tq442Option,Conditioners.Iqs450B24Tq402Tq412Tq442Option,
					Conditioners.Iqs900B23Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B24Tq402Tq412Tq442Tq902Tq912Option
				});


		#endregion

		#region Tq902

		/// <summary>
		/// 0.15–2.15 mm with the same four conditioners as the Tq402 2 mm option.
		/// </summary>
		internal static TransducerOption Tq902Option2Micrometer { get; } = new TransducerOption(
			new Guid("C97A3B00-AA18-4111-BAFF-AD82B845E492"),
			new LinearSignalConverterDefaultParameters(
				"FE238A2F-8979-4047-A1EA-361330E5756D",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B21Tq402Tq412Tq442Option,Conditioners.Iqs450B22Tq402Tq412Tq442Option,
					Conditioners.Iqs900B21Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B22Tq402Tq412Tq442Tq902Tq912Option
				});

		/// <summary>
		/// 0.3–4.3 mm with the same four conditioners as the Tq402 4 mm option.
		/// </summary>
		internal static TransducerOption Tq902Option4Micrometer { get; } = new TransducerOption(
			new Guid("52709C9C-1E96-4AC1-9B08-DDD80CF5C330"),
			new LinearSignalConverterDefaultParameters(
				"C04A0C39-F74C-4007-A08E-B409C8F0B4AE",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B23Tq402Tq412Tq442Option,Conditioners.Iqs450B24Tq402Tq412Tq442Option,
					Conditioners.Iqs900B23Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B24Tq402Tq412Tq442Tq902Tq912Option
				});


		#endregion

		#region Tq912

		/// <summary>
		/// Another copy of the 2 mm layout under its own ids.
		/// </summary>
		internal static TransducerOption Tq912Option2Micrometer { get; } = new TransducerOption(
			new Guid("81495D58-4D30-41C3-B15B-7AE7B7D5FD3B"),
			new LinearSignalConverterDefaultParameters(
				"5B1CB5E6-79CE-43D5-A71E-F171AF78A8F9",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B21Tq402Tq412Tq442Option,Conditioners.Iqs450B22Tq402Tq412Tq442Option,
					Conditioners.Iqs900B21Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B22Tq402Tq412Tq442Tq902Tq912Option
				});

		/// <summary>
		/// Another copy of the 4 mm layout under its own ids.
		/// </summary>
		internal static TransducerOption Tq912Option4Micrometer { get; } = new TransducerOption(
			new Guid("69D3936E-A822-4F88-89E7-BE848BC1CEB3"),
			new LinearSignalConverterDefaultParameters(
				"C824C5E4-1505-4FF9-8897-4E19421B61F3",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Micrometer, 1, SystemUnitsProvider.Units.Micrometer),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null),
			availableConditioners: () =>
				new ConditionerOption[] {
					Conditioners.Iqs450B23Tq402Tq412Tq442Option,Conditioners.Iqs450B24Tq402Tq412Tq442Option,
					Conditioners.Iqs900B23Tq402Tq412Tq442Tq902Tq912Option,Conditioners.Iqs900B24Tq402Tq412Tq442Tq902Tq912Option
				});


		#endregion

		#region Tq401 (Sensor)

		/// <summary>
		/// Proximity entries use SensorOutputType.DynamicAc, 0–20 kHz, ExIa and ExnA, and an empty
		/// text dictionary. Tq401 holds one option.
		/// </summary>
		public static Transducer Tq401 { get; } = new Transducer(
			new Guid("fd1e36bf-437b-4be6-84ba-1e6fabeae2b5"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-micro.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq401,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq401SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq402 (Sensor)

		/// <summary>
		/// Offers the 2 mm and 4 mm options, in that order in the array passed to Transducer.
		/// </summary>
		public static Transducer Tq402 { get; } = new Transducer(
			new Guid("0176c18e-6719-4a9a-ad99-7df6d34fce7c"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-370000mm.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq402,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq402Option2Micrometer,
				Tq402Option4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq403 (Sensor)

		/// <summary>
		/// Single 12 mm option, −40 to 180 °C.
		/// </summary>
		public static Transducer Tq403 { get; } = new Transducer(
			new Guid("c8662119-c00d-43f4-891c-dfa5f0fe43bc"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-micro.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq403,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq403SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq412 (Sensor)

		/// <summary>
		/// Two options with the same layout as Tq402.
		/// </summary>
		public static Transducer Tq412 { get; } = new Transducer(
			new Guid("e00cddf9-2c02-4dd3-bdef-69fcd8c8a128"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-370000mm.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq412,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq412Option2Micrometer,
				Tq412Option4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq422 (Sensor)

		/// <summary>
		/// −25 to 140 °C, narrower than the −40 to 180 °C of Tq402 and Tq412, with the two
		/// zero-based options.
		/// </summary>
		public static Transducer Tq422 { get; } = new Transducer(
			new Guid("5aa12782-3711-42f9-9528-747365e79e2a"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-370000mm.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq422,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-25, 140, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq422Option2Micrometer,
				Tq422Option4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq423 (Sensor)

		/// <summary>
		/// Single 12 mm option, −25 to 140 °C.
		/// </summary>
		public static Transducer Tq423 { get; } = new Transducer(
			new Guid("d2a59d55-b0b9-461d-aaeb-b44bf83f5ef8"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-370000mm.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq423,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-25, 140, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq423SingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq432 (Sensor)

		/// <summary>
		/// Two zero-based options, −25 to 140 °C, like Tq422.
		/// </summary>
		public static Transducer Tq432 { get; } = new Transducer(
			new Guid("252be48d-cac2-4803-abf6-a9ff5b12d8d3"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-370000mm.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq432,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-25, 140, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq432Option2Micrometer,
				Tq432Option4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq442 (Sensor)

		/// <summary>
		/// Two options, −40 to 180 °C, same layout as Tq402.
		/// </summary>
		public static Transducer Tq442 { get; } = new Transducer(
			new Guid("d65300eb-883c-46a1-8780-a44b42c23d59"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-370000mm.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq442,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq442Option2Micrometer,
				Tq442Option4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq902 (Sensor)

		/// <summary>
		/// Two options, −40 to 180 °C.
		/// </summary>
		public static Transducer Tq902 { get; } = new Transducer(
			new Guid("ab415ab8-f15c-4133-a89c-fa4a95c3c433"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-370000mm.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq902,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq902Option2Micrometer,
				Tq902Option4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq912 (Sensor)

		/// <summary>
		/// Two options, −40 to 180 °C. This is the last proximity entry before the tachometer
		/// options.
		/// </summary>
		public static Transducer Tq912 { get; } = new Transducer(
			new Guid("26b48df9-4ddd-499a-9d16-20e214bb7ecd"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/prox-370000mm.php"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq912,
			SensorFamilies.ProximityProbes,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq912Option2Micrometer,
				Tq912Option4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq401 Tacho

		/// <summary>
		/// Tachometer form of the Tq401 option. It passes only the converter string and range, both
		/// equal to Tq401SingleOption's, to TachometerLinearSignalConverterDefaultParameters. Its
		/// own option Guid keeps it from colliding in _transducerOptions, and it passes no
		/// conditioner list.
		/// </summary>
		internal static TransducerOption Tq401TachoSingleOption { get; } = new TransducerOption(
			new Guid("061DA086-D2B7-4FC6-B461-5F712E8BA617"),
			new TachometerLinearSignalConverterDefaultParameters(
				"E006C1A2-84E7-46EF-9F51-E315629FDA2C",
				new PhysicalValueRange(0.2f, 2.2f, SystemUnitsProvider.Units.Millimeter)));


		#endregion

		#region Tq402 Tacho

		/// <summary>
		/// Same converter string and 0.15–2.15 mm range as Tq402Option2Micrometer.
		/// </summary>
		internal static TransducerOption Tq402TachoOption2Micrometer { get; } = new TransducerOption(
			new Guid("8F20B5AD-B7B3-4EC9-93C4-FEBC940A5167"),
			new TachometerLinearSignalConverterDefaultParameters(
				"4F3D8FCE-73AB-4DF0-B33E-FBAB6922BE8E",
				new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter)));

		/// <summary>
		/// Same converter string and 0.3–4.3 mm range as Tq402Option4Micrometer.
		/// </summary>
		internal static TransducerOption Tq402TachoOption4Micrometer { get; } = new TransducerOption(
			new Guid("CC20A678-A75C-4EC4-B961-6C85F4428C3E"),
			new TachometerLinearSignalConverterDefaultParameters(
				"ABBD9968-9708-4CED-8AE4-D4DFBD08ECE7",
				new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter)));

		#endregion

		#region Tq403 Tacho

		/// <summary>
		/// Same converter string and 0.75–12.75 mm range as Tq403SingleOption.
		/// </summary>
		internal static TransducerOption Tq403TachoOption12Micrometer { get; } = new TransducerOption(
			new Guid("F0BC396B-499A-40BE-9498-E32E9A320764"),
			new TachometerLinearSignalConverterDefaultParameters(
				"01593F5F-CCE7-4CD2-AF4E-648951C14249",
				new PhysicalValueRange(0.75f, 12.75f, SystemUnitsProvider.Units.Millimeter)));

		#endregion

		#region Tq412 Tacho

		/// <summary>
		/// Same converter string and 2 mm range as Tq412Option2Micrometer.
		/// </summary>
		internal static TransducerOption Tq412TachoOption2Micrometer { get; } = new TransducerOption(
			new Guid("0A3797EA-9B38-4322-937E-D08A9A828201"),
			new TachometerLinearSignalConverterDefaultParameters(
				"7995E44F-21A8-4E9A-9FC7-FBBBDEEE04B8",
				new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter)));

		/// <summary>
		/// Same converter string and 4 mm range as Tq412Option4Micrometer.
		/// </summary>
		internal static TransducerOption Tq412TachoOption4Micrometer { get; } = new TransducerOption(
			new Guid("9B2043C3-24C4-491A-9096-BC55A4F02931"),
			new TachometerLinearSignalConverterDefaultParameters(
				"E39B04D2-7477-4419-90CA-60D72734F99F",
				new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter)));


		#endregion

		#region Tq422 Tacho

		/// <summary>
		/// Same converter string and 0–2 mm range as Tq422Option2Micrometer.
		/// </summary>
		internal static TransducerOption Tq422TachoOption2Micrometer { get; } = new TransducerOption(
			new Guid("0D63AFEB-9E42-456E-9A4F-6119C0CFC104"),
			new TachometerLinearSignalConverterDefaultParameters(
				"F6B07E9E-A243-46C3-9D83-28E458B7ACE8",
				new PhysicalValueRange(0, 2, SystemUnitsProvider.Units.Millimeter)));

		/// <summary>
		/// Same converter string and 0–4 mm range as Tq422Option4Micrometer.
		/// </summary>
		internal static TransducerOption Tq422TachoOption4Micrometer { get; } = new TransducerOption(
			new Guid("A44D87F6-22B8-4BCF-BD57-E39EA8E94B3E"),
			new TachometerLinearSignalConverterDefaultParameters(
				"941D0355-5A6F-40FB-9C5E-BC07041323CC",
				new PhysicalValueRange(0, 4, SystemUnitsProvider.Units.Millimeter)));

		#endregion

		#region Tq423 Tacho

		/// <summary>
		/// Same converter string and 0.15–12.15 mm range as Tq423SingleOption.
		/// </summary>
		internal static TransducerOption Tq423TachoOption12Micrometer { get; } = new TransducerOption(
			new Guid("699A5382-5059-4E7F-A766-BC548A410307"),
			new TachometerLinearSignalConverterDefaultParameters(
				"2443ADE1-06CF-4E1D-A1A4-4F3CF2829125",
				new PhysicalValueRange(0.15f, 12.15f, SystemUnitsProvider.Units.Millimeter)));

		#endregion

		#region Tq432 Tacho

		/// <summary>
		/// Same converter string and 0–2 mm range as Tq432Option2Micrometer.
		/// </summary>
		internal static TransducerOption Tq432TachoOption2Micrometer { get; } = new TransducerOption(
			new Guid("82223794-EB61-4C43-BFC7-A42D939DB65F"),
			new TachometerLinearSignalConverterDefaultParameters(
				"D52E201A-C3E1-4582-B9B9-BFD3CB62BDB1",
				new PhysicalValueRange(0, 2, SystemUnitsProvider.Units.Millimeter)));

		/// <summary>
		/// Same converter string and 0–4 mm range as Tq432Option4Micrometer.
		/// </summary>
		internal static TransducerOption Tq432TachoOption4Micrometer { get; } = new TransducerOption(
			new Guid("7442ACA8-B8B4-4505-9D43-7993F00E2BD0"),
			new TachometerLinearSignalConverterDefaultParameters(
				"1F7D27FA-C4BE-44B7-A4EB-190C31CC4A0A",
				new PhysicalValueRange(0, 4, SystemUnitsProvider.Units.Millimeter)));
		#endregion

		#region Tq442 Tacho

		/// <summary>
		/// Same converter string and range as Tq442Option2Micrometer.
		/// </summary>
		internal static TransducerOption Tq442TachoOption2Micrometer { get; } = new TransducerOption(
			new Guid("0B8EDFBF-0991-4A57-9AE4-984BD15FE153"),
			new TachometerLinearSignalConverterDefaultParameters(
				"B74315A1-AB75-439D-A5D6-388118B193F9",
				new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter)));

		/// <summary>
		/// Same converter string and range as Tq442Option4Micrometer.
		/// </summary>
		internal static TransducerOption Tq442TachoOption4Micrometer { get; } = new TransducerOption(
			new Guid("5A66368B-4E21-436B-BD20-1A19FD4A5F50"),
			new TachometerLinearSignalConverterDefaultParameters(
				"7B54086C-4A67-4AEF-AC29-D89ED513BE96",
				new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter)));

		#endregion

		#region Tq902 Tacho

		/// <summary>
		/// Same converter string and range as Tq902Option2Micrometer.
		/// </summary>
		internal static TransducerOption Tq902TachoOption2Micrometer { get; } = new TransducerOption(
			new Guid("F0B9E45D-B890-455F-A1E0-5320204CEDC2"),
			new TachometerLinearSignalConverterDefaultParameters(
				"FE238A2F-8979-4047-A1EA-361330E5756D",
				new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter)));

		/// <summary>
		/// Same converter string and range as Tq902Option4Micrometer.
		/// </summary>
		internal static TransducerOption Tq902TachoOption4Micrometer { get; } = new TransducerOption(
			new Guid("2B53C310-C981-4F06-B9CB-B4289C87CD88"),
			new TachometerLinearSignalConverterDefaultParameters(
				"C04A0C39-F74C-4007-A08E-B409C8F0B4AE",
				new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter)));

		#endregion

		#region Tq912 Tacho

		/// <summary>
		/// Same converter string and range as Tq912Option2Micrometer.
		/// </summary>
		internal static TransducerOption Tq912TachoOption2Micrometer { get; } = new TransducerOption(
			new Guid("E80BC0A7-7ABE-4EA9-B04A-2DFDA5E670FA"),
			new TachometerLinearSignalConverterDefaultParameters(
				"5B1CB5E6-79CE-43D5-A71E-F171AF78A8F9",
				new PhysicalValueRange(0.15f, 2.15f, SystemUnitsProvider.Units.Millimeter)));

		/// <summary>
		/// Same converter string and range as Tq912Option4Micrometer.
		/// </summary>
		internal static TransducerOption Tq912TachoOption4Micrometer { get; } = new TransducerOption(
			new Guid("0E74A06C-B679-4FEB-9E19-94F35432DB7A"),
			new TachometerLinearSignalConverterDefaultParameters(
				"C824C5E4-1505-4FF9-8897-4E19421B61F3",
				new PhysicalValueRange(0.3f, 4.3f, SystemUnitsProvider.Units.Millimeter)));

		#endregion

		#region Tq401 (Tachometer)

		/// <summary>
		/// Tachometer entries copy the frequency, temperature and certification values of their
		/// proximity counterparts. They use SensorFamilies.Tachometers, SensorOutputType.Pulses,
		/// the tacho options and their own Guids.
		/// </summary>
		public static Transducer Tq401Tacho { get; } = new Transducer(
			new Guid("87be3ab4-a47a-43ae-a433-2b9d38659bf9"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG16170.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq401,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq401TachoSingleOption
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq402 (Tachometer)

		/// <summary>
		/// Two tacho options mirroring Tq402's 2 mm and 4 mm ranges.
		/// </summary>
		public static Transducer Tq402Tacho { get; } = new Transducer(
			new Guid("fed6ea9b-5a51-47eb-9c2f-5b7501b002a6"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG16183.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq402,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq402TachoOption2Micrometer,
				Tq402TachoOption4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq403 (Tachometer)

		/// <summary>
		/// Single tacho option mirroring Tq403's 12 mm range.
		/// </summary>
		public static Transducer Tq403Tacho { get; } = new Transducer(
			new Guid("b1b2efa5-f048-411a-81d1-b2bf8f76949d"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG16166.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq403,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq403TachoOption12Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq412 (Tachometer)

		/// <summary>
		/// Two tacho options mirroring Tq412.
		/// </summary>
		public static Transducer Tq412Tacho { get; } = new Transducer(
			new Guid("21d4f6cb-1ba0-4295-8a0e-65244f0567cd"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG16180.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq412,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq412TachoOption2Micrometer,
				Tq412TachoOption4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq422 (Tachometer)

		/// <summary>
		/// −25 to 140 °C like Tq422, with its two tacho options.
		/// </summary>
		public static Transducer Tq422Tacho { get; } = new Transducer(
			new Guid("1fe1941c-e88c-42b2-bcdf-b8ac8c773fa2"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG17205.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq422,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-25, 140, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq422TachoOption2Micrometer,
				Tq422TachoOption4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq423 (Tachometer)

		/// <summary>
		/// Single tacho option, −25 to 140 °C, like Tq423.
		/// </summary>
		public static Transducer Tq423Tacho { get; } = new Transducer(
			new Guid("19f6e436-41a0-446c-8bf6-e25e74b4585e"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG17201.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq423,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-25, 140, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq423TachoOption12Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq432 (Tachometer)

		/// <summary>
		/// Two tacho options, −25 to 140 °C, like Tq432.
		/// </summary>
		public static Transducer Tq432Tacho { get; } = new Transducer(
			new Guid("6f31c021-9d27-4b09-8256-228c85e29bed"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG16166.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq432,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-25, 140, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq432TachoOption2Micrometer,
				Tq432TachoOption4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq442 (Tachometer)

		/// <summary>
		/// Two tacho options, −40 to 180 °C, like Tq442.
		/// </summary>
		public static Transducer Tq442Tacho { get; } = new Transducer(
			new Guid("fd7cfd40-b3e0-4efd-91fe-a06e408ab415"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG16176.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq442,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq442TachoOption2Micrometer,
				Tq442TachoOption4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq902 (Tachometer)

		/// <summary>
		/// Two tacho options mirroring Tq902.
		/// </summary>
		public static Transducer Tq902Tacho { get; } = new Transducer(
			new Guid("acf91bf1-982d-447d-a12f-6adc3441a627"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG16174.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq902,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq902TachoOption2Micrometer,
				Tq902TachoOption4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion

		#region Tq912 (Tachometer)

		/// <summary>
		/// Two tacho options mirroring Tq912.
		/// </summary>
		public static Transducer Tq912Tacho { get; } = new Transducer(
			new Guid("8dbc4223-4da3-4cd2-8d23-9bf63f4e1ef5"),
			new Uri("https://www.alrabex.ch/conditioners/Iqs450b.pdf"),
			new Uri("https://www.alrabex.ch/doc/EG17178.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Tq912,
			SensorFamilies.Tachometers,
			SensorOutputType.Pulses,
			new PhysicalValueRange(0, 20000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-40, 180, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Tq912TachoOption2Micrometer,
				Tq912TachoOption4Micrometer
			},
			new[]
			{
				AtexCertifications.ExIa,
				AtexCertifications.ExnA,
			});
		#endregion
		#endregion

		#region AirGap Sensors

		#region Ae119

		/// <summary>
		/// Non-inverted defaults at 16 mA per 50 mm over 0–50 mm. The 4 mA e0C plus the 16 mA span
		/// reaches 20 mA, the top of the 4–20 mA output range. The trailing range is 20–32 V.
		/// </summary>
		internal static TransducerOption Ae119Option50Millimeters { get; } = new TransducerOption(
			new Guid("E044A5EB-5C3C-4BA4-9BE4-B5AB71D76C6E"),
			new LinearSignalConverterDefaultParameters(
				"45B57155-E913-439D-B504-FC3767113930",
				TransferFunctionTypes.LinearSignalConverter,
				invert: false,
				sensitivity: new Sensitivity(50, SystemUnitsProvider.Units.Millimeter, 16, SystemUnitsProvider.Units.Milliampere),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0, 50, SystemUnitsProvider.Units.Millimeter),
				e0C: new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, true),
				commonOutputValueRange: new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Milliampere)),
			new PhysicalValueRange(20, 32, SystemUnitsProvider.Units.Volt));

		/// <summary>
		/// Same 16 mA span stretched over 100 mm, giving 16 / 100 = 0.16 mA per mm against 16 / 50
		/// = 0.32 mA per mm for the 50 mm option.
		/// </summary>
		internal static TransducerOption Ae119Option100Millimeters { get; } = new TransducerOption(
			new Guid("E296AF91-36CB-439C-8D1C-F328F9A96C6E"),
			new LinearSignalConverterDefaultParameters(
				"7DFC86F2-FD06-49A6-964E-5FD23A5F45B6",
				TransferFunctionTypes.LinearSignalConverter,
				invert: false,
				sensitivity: new Sensitivity(100, SystemUnitsProvider.Units.Millimeter, 16, SystemUnitsProvider.Units.Milliampere),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(0, 100, SystemUnitsProvider.Units.Millimeter),
				e0C: new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, true),
				commonOutputValueRange: new PhysicalValueRange(4, 20, SystemUnitsProvider.Units.Milliampere)),
			new PhysicalValueRange(20, 32, SystemUnitsProvider.Units.Volt));


		/// <summary>
		/// Two options with availableAsDual: true, SensorFamilies.Lvdts, QuasiStaticDc output, an
		/// empty text dictionary and no certifications.
		/// </summary>
		public static Transducer Ae119 { get; } = new Transducer(
	new Guid("5364c33c-1384-4241-885e-8a05c0095d57"),
	new Uri("https://www.alrabex.ch/datasheets/Ae119Datasheet.pdf"),
	new Uri("https://www.alrabex.ch/prox-micro.php"),
	new Dictionary<string, string>(),
	TransducerDescriptions.Ae119,
	SensorFamilies.Lvdts,
	SensorOutputType.QuasiStaticDc,
	new PhysicalValueRange(0, 0, SystemUnitsProvider.Units.Hertz),
	new PhysicalValueRange(0, 80, SystemUnitsProvider.Units.Celsius),
	new[]
	{
					Ae119Option50Millimeters,
					Ae119Option100Millimeters
	},
	Array.Empty<AtexCertification>(),
	availableAsDual: true);

		#endregion

		#region Ls120

		/// <summary>
		/// Inverted defaults with a 1 mm to 1 mm sensitivity over 1.875–33.125 mm, a 31.25 mm span.
		/// No conditioners and no trailing range are passed.
		/// </summary>
		internal static TransducerOption Ls120SingleOption { get; } = new TransducerOption(
			new Guid("9BD96862-610C-46BC-8FB8-FBEE5A02CE9F"),
			new LinearSignalConverterDefaultParameters(
				"477E4D71-32D4-46DD-A5B5-6FC09E951522",
				TransferFunctionTypes.LinearSignalConverter,
				invert: true,
				sensitivity: new Sensitivity(1, SystemUnitsProvider.Units.Millimeter, 1, SystemUnitsProvider.Units.Millimeter),
				factorySensitivity: null,
				gain: null,
				range: new PhysicalValueRange(1.875f, 33.125f, SystemUnitsProvider.Units.Millimeter),
				commonOutputValueRange: null));

		#endregion

		#region Ls120

		/// <summary>
		/// The only entry in SensorFamilies.AirGapSensors: DynamicAc output, 0–1 kHz, −15 to 125
		/// °C, with one option.
		/// </summary>
		public static Transducer Ls120 { get; } = new Transducer(
			new Guid("df9bad1d-11dc-41d4-9d5a-97b206f240ff"),
			new Uri("https://www.alrabex.ch/conditioners/ConditionerLs120SoftwareManual.pdf"),
			new Uri("https://www.alrabex.ch/datasheets/Ls120.pdf"),
			new Dictionary<string, string>(),
			TransducerDescriptions.Ls120,
			SensorFamilies.AirGapSensors,
			SensorOutputType.DynamicAc,
			new PhysicalValueRange(0, 1000, SystemUnitsProvider.Units.Hertz),
			new PhysicalValueRange(-15, 125, SystemUnitsProvider.Units.Celsius),
			new[]
			{
				Ls120SingleOption
			},
			Array.Empty<AtexCertification>());
		#endregion

		#endregion

		#region Reference Data

		/// <summary>
		/// Lists all 59 public transducers in declaration order, and this is the order the static
		/// constructor registers them in. A new Transducer property must be added here too, or
		/// neither it nor its options can be found through the lookup methods. Because this
		/// initializer comes after every property it names, none of its elements is null.
		/// </summary>
		public static IEnumerable<Transducer> AllTransducers { get; } = new[]
		{
			Ce134,
			Ce281,
			Ce311,

			Ce680M511,
			Ce680M611,
			Ce620B100,
			Ce620B500,

			Se120,

			Ca134,
			Ca202,
			Ca280,
			Ca306,
			Ca901,

			Ce630B100,
			Ce630B500,
			Ce687B10,
			Ce687B20,

			Cp103,
			Cp211,
			Cp216,
			Cp235,
			Cp502,
			Cp505,

			Cv210,
			Cv213,
			Cv214,
			Pv102,
			Ve210,

			Ca134Velocity,
			Ca202Velocity,
			Ca280Velocity,
			Ca306Velocity,
			Ca901Velocity,

			Pv660,
			Pv685B20,
			Pv685B25,
			Pv685B50,

			Tq401,
			Tq402,
			Tq403,
			Tq412,
			Tq422,
			Tq423,
			Tq432,
			Tq442,
			Tq902,
			Tq912,

			Tq401Tacho,
			Tq402Tacho,
			Tq403Tacho,
			Tq412Tacho,
			Tq422Tacho,
			Tq423Tacho,
			Tq432Tacho,
			Tq442Tacho,
			Tq902Tacho,
			Tq912Tacho,

			Ae119,

			Ls120
		};

		/// <summary>
		/// Runs once, after all static property initializers above, so both dictionaries receive
		/// fully built transducers and options. An exception here, such as a duplicate id, surfaces
		/// as TypeInitializationException on every later use of the class.
		/// </summary>
		static Transducers()
		{
			// Walks AllTransducers in list order. No other code in the class writes to the
			// dictionaries.
			foreach (Transducer transducer in AllTransducers)
			{
				// Dictionary.Add is used rather than the indexer, so a repeated transducer Guid
				// throws instead of silently replacing the earlier entry.
				_transducers.Add(transducer.Id, transducer);
				// Every option yielded by AllAvailableOptions is registered. An option object
				// shared by two transducers, or two options with one Guid, would therefore throw
				// on the second Add.
				foreach (TransducerOption option in transducer.AllAvailableOptions)
				{
					// Keyed by option id alone, so this table does not record which transducer an
					// option came from.
					_transducerOptions.Add(option.Id, option);
				}
			}
		}

		/// <summary>
		/// Indexer lookup, so an id missing from the catalogue throws KeyNotFoundException rather
		/// than returning null. The first call also triggers the static constructor if it has not
		/// yet run.
		/// </summary>
		public static Transducer GetTransducer(Guid id) => _transducers[id];

		/// <summary>
		/// Same contract for options: only options reached through AllTransducers are present, and
		/// an unknown id throws KeyNotFoundException.
		/// </summary>
		public static TransducerOption GetTransducerOption(Guid id) => _transducerOptions[id];

		#endregion
	}
}

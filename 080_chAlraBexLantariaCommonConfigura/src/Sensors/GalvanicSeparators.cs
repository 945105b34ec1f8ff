/*
 * Builds a fixed, in-memory catalogue of four galvanic separator definitions and their selectable
 * options, then lets callers find either kind by Guid. Each option is a static property whose
 * initializer combines linear signal converter defaults with the transducer options or conditioner
 * options it accepts. In every option exactly one of those two lists is filled and the other is an
 * empty array. The static constructor builds the separators from these options, collects them in
 * AllGalvanicSeparators and indexes separators and options into two dictionaries. The two lookup
 * methods only read those dictionaries, and the runtime finishes type initialization before any
 * member is used.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
	/// <summary>
	/// Static registry whose whole state is built during type initialization. The only code in this
	/// class that writes to it is the static constructor, so after the first access callers see a
	/// fixed set of separators and options.
	/// </summary>
	public static class GalvanicSeparators
	{
		/// <summary>
		/// Separator index keyed by each separator's Id. It is filled once by the loop in the
		/// static constructor and only read afterwards, by GetGalvanicSeparator.
		/// </summary>
		private static readonly Dictionary<Guid, GalvanicSeparator> _galvanicSeparators = new Dictionary<Guid, GalvanicSeparator>();

		/// <summary>
		/// Option index keyed by option Id and flattened across all separators. Options from
		/// different separators share this one dictionary, so an option Id must be unique across
		/// the whole catalogue, not just within its own separator. Otherwise the Add in the static
		/// constructor throws.
		/// </summary>
		private static readonly Dictionary<Guid, GalvanicSeparatorOption> _galvanicSeparatorOptions = new Dictionary<Guid, GalvanicSeparatorOption>();

		#region Settings

		#region Gsi122
		// Gsi122/*Ce*/
		internal static GalvanicSeparatorOption Gsi122CeOption { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(8827)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(8753), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(5, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(0, 20.5f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), new TransducerOption[] { Transducers.Ce134SingleOption, Transducers.Ce281SingleOption, Transducers.Ce311SingleOption }, Array.Empty<ConditionerOption>(), null);

		// Gsi122/CaCpIpc
		internal static GalvanicSeparatorOption Gsi122CaCpIpcOption { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(8711)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(8925), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(0, 20.5f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), Array.Empty<TransducerOption>(), new ConditionerOption[] { Conditioners.Ipc704B01B07B09Option, Conditioners.Ipc704B03B05Option, Conditioners.Ipc707B1D1Option, Conditioners.Ipc707B1D3Option, Conditioners.Ipc707B2D1Option, Conditioners.Ipc707B2D3Option }, null);
		#endregion

		#region Gsi124
		// Gsi124/B1
		internal static GalvanicSeparatorOption Gsi124B1Option { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(8876)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(8839), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(5, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(0, 20.5f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), new TransducerOption[] { Transducers.Ce134SingleOption, Transducers.Ce281SingleOption, Transducers.Ce311SingleOption }, Array.Empty<ConditionerOption>(), new PhysicalValueRange(20f, 30f, SystemUnitsProvider.Units.Volt));

		// Gsi124/B2
		internal static GalvanicSeparatorOption Gsi124B2Option { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(8861)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(9592), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(0, 20.5f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), Array.Empty<TransducerOption>(), new ConditionerOption[] { Conditioners.Ipc704B01B07B09Option, Conditioners.Ipc704B03B05Option, Conditioners.Ipc707B1D1Option, Conditioners.Ipc707B1D3Option, Conditioners.Ipc707B2D1Option, Conditioners.Ipc707B2D3Option }, new PhysicalValueRange(20f, 30f, SystemUnitsProvider.Units.Volt));

		// Gsi124/B3
		internal static GalvanicSeparatorOption Gsi124B3Option { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(9550)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(9513), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 3.2f, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(-15, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(-20.5f, 0f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(-20f, 0f, SystemUnitsProvider.Units.Volt)), Array.Empty<TransducerOption>(), new ConditionerOption[] { Conditioners.Iqs450B12Tq401Option, Conditioners.Iqs450B22Tq402Tq412Tq442Option, Conditioners.Iqs450B24Tq402Tq412Tq442Option, Conditioners.Iqs450B32Tq403Option, Conditioners.Iqs450B32Tq423Option, Conditioners.Iqs450B22Tq422Tq432Option, Conditioners.Iqs450B24Tq422Tq432Option, Conditioners.Iqs900B12Tq401Option, Conditioners.Iqs900B22Tq402Tq412Tq442Tq902Tq912Option, Conditioners.Iqs900B24Tq402Tq412Tq442Tq902Tq912Option, Conditioners.Iqs900B32Tq403Option, Conditioners.Iqs900B32Tq423Option, Conditioners.Iqs900B22Tq422Tq432Option, Conditioners.Iqs900B24Tq422Tq432Option }, new PhysicalValueRange(22.5f, 30f, SystemUnitsProvider.Units.Volt));
		#endregion

		#region Gsi127
		// Gsi127/Option01
		internal static GalvanicSeparatorOption Gsi127Option01 { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(9535)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(9711), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(5, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(0, 20.5f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), new TransducerOption[] { Transducers.Ce134SingleOption, Transducers.Ce281SingleOption, Transducers.Ce311SingleOption }, Array.Empty<ConditionerOption>(), null);

		// Gsi127/Option02
		internal static GalvanicSeparatorOption Gsi127Option02 { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(9701)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(9664), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(0, 20.5f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), Array.Empty<TransducerOption>(), new ConditionerOption[] { Conditioners.Ipc704B01B07B09Option, Conditioners.Ipc704B03B05Option, Conditioners.Ipc707B1D1Option, Conditioners.Ipc707B1D3Option, Conditioners.Ipc707B2D1Option, Conditioners.Ipc707B2D3Option }, null);
		/// <summary>
		/// Mirror of Gsi127Option02. The sensitivity pairs 1 mA with -1 V instead of 1 V, and the
		/// current value and range are negated to -12 mA inside -20.5 to 0 mA. The voltage value of
		/// 7 V and the 0 to 20 V range are kept unchanged. It accepts a single transducer option
		/// and no conditioners, where Option02 takes six conditioners.
		/// </summary>
		internal static GalvanicSeparatorOption Gsi127Option02Inverted { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(9681)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(9294), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, -1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(-12, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(-20.5f, 0f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), new TransducerOption[] { Transducers.Ve210B1Option }, Array.Empty<ConditionerOption>(), null);

		// Gsi127/Option03
		internal static GalvanicSeparatorOption Gsi127Option03 { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(9228)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(9462), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 3.2f, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(-15, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(-20.5f, 0f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(-20f, 0f, SystemUnitsProvider.Units.Volt)), Array.Empty<TransducerOption>(), new ConditionerOption[] { Conditioners.Iqs450B12Tq401Option, Conditioners.Iqs450B22Tq402Tq412Tq442Option, Conditioners.Iqs450B24Tq402Tq412Tq442Option, Conditioners.Iqs450B32Tq403Option, Conditioners.Iqs450B32Tq423Option, Conditioners.Iqs450B22Tq422Tq432Option, Conditioners.Iqs450B24Tq422Tq432Option, Conditioners.Iqs900B12Tq401Option, Conditioners.Iqs900B22Tq402Tq412Tq442Tq902Tq912Option, Conditioners.Iqs900B24Tq402Tq412Tq442Tq902Tq912Option, Conditioners.Iqs900B32Tq403Option, Conditioners.Iqs900B32Tq423Option, Conditioners.Iqs900B22Tq422Tq432Option, Conditioners.Iqs900B24Tq422Tq432Option }, null);

		// Gsi127/Option04
		internal static GalvanicSeparatorOption Gsi127Option04 { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(9420)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(9378), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Volt, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0, 20f, SystemUnitsProvider.Units.Volt), new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), Array.Empty<TransducerOption>(), new ConditionerOption[] { Conditioners.Ipc704B02B08B10Option, Conditioners.Ipc704B04B06Option, Conditioners.Ipc707B1D2Option, Conditioners.Ipc707B1D4Option, Conditioners.Ipc707B2D2Option, Conditioners.Ipc707B2D4Option }, null);

		// Gsi127/Option05
		internal static GalvanicSeparatorOption Gsi127Option05 { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(15806)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(15414), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Volt, -1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(-20f, 0f, SystemUnitsProvider.Units.Volt), new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), new TransducerOption[] { Transducers.Ve210B2Option }, Array.Empty<ConditionerOption>(), null);
		/// <summary>
		/// Compared with Gsi127Option05, this keeps a factor of 1 V to 1 V instead of -1, and gives
		/// both ranges as -20 to 0 V, where Option05 pairs -20 to 0 V with 0 to 20 V. It accepts
		/// fourteen conditioner options instead of a transducer.
		/// </summary>
		internal static GalvanicSeparatorOption Gsi127Option05Inverted { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(15544)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(13483), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Volt, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(-20f, 0f, SystemUnitsProvider.Units.Volt), new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(-20f, 0f, SystemUnitsProvider.Units.Volt)), Array.Empty<TransducerOption>(), new ConditionerOption[] { Conditioners.Iqs450B11Tq401Option, Conditioners.Iqs450B21Tq402Tq412Tq442Option, Conditioners.Iqs450B23Tq402Tq412Tq442Option, Conditioners.Iqs450B31Tq403Option, Conditioners.Iqs450B31Tq423Option, Conditioners.Iqs450B21Tq422Tq432Option, Conditioners.Iqs450B23Tq422Tq432Option, Conditioners.Iqs900B11Tq401Option, Conditioners.Iqs900B21Tq402Tq412Tq442Tq902Tq912Option, Conditioners.Iqs900B23Tq402Tq412Tq442Tq902Tq912Option, Conditioners.Iqs900B31Tq403Option, Conditioners.Iqs900B31Tq423Option, Conditioners.Iqs900B21Tq422Tq432Option, Conditioners.Iqs900B23Tq422Tq432Option }, null);

		// Gsi127/Option21
		internal static GalvanicSeparatorOption Gsi127Option21 { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(14172)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(19826), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Volt, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0, 20f, SystemUnitsProvider.Units.Volt), new PhysicalValue(0, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), new TransducerOption[] { Transducers.Ce680M511SingleOption, Transducers.Ce680M611SingleOption, Transducers.Pv102SingleOption, Transducers.Ce620B100SingleOption, Transducers.Ce620B500SingleOption }, Array.Empty<ConditionerOption>(), null);
		#endregion

		#region Gsi130
		// Gsi130/Ce
		internal static GalvanicSeparatorOption Gsi130CeOption { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(19747)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(19865), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(5, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(0, 20.5f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0, 20f, SystemUnitsProvider.Units.Volt)), new TransducerOption[] { Transducers.Ce134SingleOption, Transducers.Ce281SingleOption, Transducers.Ce311SingleOption }, Array.Empty<ConditionerOption>(), null);

		// Gsi130/CaCpIpc
		internal static GalvanicSeparatorOption Gsi130CaCpIpcOption { get; } = new GalvanicSeparatorOption(new Guid(ResourceStrings.Get(19582)), new LinearSignalConverterDefaultParameters(ResourceStrings.Get(19492), TransferFunctionTypes.LinearSignalConverter, false, new Sensitivity(1, SystemUnitsProvider.Units.Milliampere, 1, SystemUnitsProvider.Units.Volt), null, new PhysicalValue(12, SystemUnitsProvider.Units.Milliampere, true), new PhysicalValueRange(0, 20.5f, SystemUnitsProvider.Units.Milliampere), new PhysicalValue(7, SystemUnitsProvider.Units.Volt, true), new PhysicalValueRange(0f, 20f, SystemUnitsProvider.Units.Volt)), Array.Empty<TransducerOption>(), new ConditionerOption[] { Conditioners.Ipc704B01B07B09Option, Conditioners.Ipc704B03B05Option, Conditioners.Ipc707B1D1Option, Conditioners.Ipc707B1D3Option, Conditioners.Ipc707B2D1Option, Conditioners.Ipc707B2D3Option }, null);
		#endregion

		#endregion

		#region Objects
		/// <summary>
		/// Get-only static auto-properties can be assigned only in the static constructor. These
		/// four references therefore stay fixed once type initialization ends.
		/// </summary>
		public static GalvanicSeparator Gsi122 { get; }
		/// <summary>
		/// Gsi124 passes null for the voltage range argument that Gsi122 (24 to 24 V), Gsi127 (18
		/// to 30 V) and Gsi130 (24 to 24 V) fill. Its options are the only ones whose last argument
		/// is non-null: 20 to 30 V for B1 and B2, and 22.5 to 30 V for B3. Every other option
		/// passes null there.
		/// </summary>
		public static GalvanicSeparator Gsi124 { get; }
		public static GalvanicSeparator Gsi127 { get; }
		public static GalvanicSeparator Gsi130 { get; }
		/// <summary>
		/// Holds the four separators in the order Gsi122, Gsi124, Gsi127, Gsi130. Callers get the
		/// array typed as a sequence, so enumeration order is that fixed order.
		/// </summary>
		public static IEnumerable<GalvanicSeparator> AllGalvanicSeparators { get; }
		#endregion

		/// <summary>
		/// Runs after every static initializer above, which execute in textual order. As a result,
		/// both dictionaries and all option properties exist before the separators are built from
		/// them. If anything here throws, the runtime wraps it in a TypeInitializationException,
		/// and every later access to this class fails the same way. Causes include a string that
		/// new Guid or new Uri cannot parse, or a duplicate key in the indexing loop.
		/// </summary>
		static GalvanicSeparators()
		{
			// Gsi122
			Gsi122 = new GalvanicSeparator(id: new Guid(ResourceStrings.Get(19695)), addOnId: new Uri(ResourceStrings.Get(19648)), supportLink: null, additionalInformation: new Dictionary<string, string>
			{
				{ ResourceStrings.Get(20316), ResourceStrings.Get(17436) },
			}, description: ResourceStrings.Get(17626), new PhysicalValueRange(24f, 24f, SystemUnitsProvider.Units.Volt), options: new GalvanicSeparatorOption[] { Gsi122CeOption, Gsi122CaCpIpcOption });

			// Gsi124
			Gsi124 = new GalvanicSeparator(id: new Guid(ResourceStrings.Get(22886)), addOnId: new Uri(ResourceStrings.Get(19648)), supportLink: null, additionalInformation: new Dictionary<string, string>
			{
				{ ResourceStrings.Get(20316), ResourceStrings.Get(23250) },
			}, description: ResourceStrings.Get(23182), null, options: new GalvanicSeparatorOption[] { Gsi124B1Option, Gsi124B2Option, Gsi124B3Option });

			// Gsi127
			Gsi127 = new GalvanicSeparator(id: new Guid(ResourceStrings.Get(23906)), addOnId: new Uri(ResourceStrings.Get(19648)), supportLink: null, additionalInformation: new Dictionary<string, string>
			{
				{ ResourceStrings.Get(20316), ResourceStrings.Get(23817) },
			}, description: ResourceStrings.Get(24041), new PhysicalValueRange(18f, 30f, SystemUnitsProvider.Units.Volt), options: new GalvanicSeparatorOption[] { Gsi127Option01, Gsi127Option02, Gsi127Option02Inverted, Gsi127Option03, Gsi127Option04, Gsi127Option05, Gsi127Option05Inverted, Gsi127Option21 });

			// Gsi130
			Gsi130 = new GalvanicSeparator(id: new Guid(ResourceStrings.Get(24029)), addOnId: new Uri(ResourceStrings.Get(19648)), supportLink: null, additionalInformation: new Dictionary<string, string>
			{
				{ ResourceStrings.Get(20316), ResourceStrings.Get(17436) },
			}, description: ResourceStrings.Get(23654), new PhysicalValueRange(24f, 24f, SystemUnitsProvider.Units.Volt), options: new GalvanicSeparatorOption[] { Gsi130CeOption, Gsi130CaCpIpcOption });

			// This array also drives the indexing loop below. A separator left out of it would be
			// neither enumerable nor findable by Id, even though its property would still be set.
			AllGalvanicSeparators = new GalvanicSeparator[] { Gsi122, Gsi124, Gsi127, Gsi130 };

			// Indexing must come after all four separators exist, which is why it follows their
			// construction rather than happening inside it.
			foreach (GalvanicSeparator separator in AllGalvanicSeparators)
			{
				// Dictionary.Add throws ArgumentException on a repeated key instead of
				// overwriting. A second separator with an existing Id therefore aborts type
				// initialization rather than silently replacing the first.
				_galvanicSeparators.Add(separator.Id, separator);
				// Options are read back through each separator's AllAvailableOptions rather than
				// from the arrays passed to its constructor. The option index holds whatever that
				// property yields.
				foreach (GalvanicSeparatorOption option in separator.AllAvailableOptions)
				{
					// If the same option Id appears under two separators, or twice under one, this
					// Add throws and type initialization fails as described above.
					_galvanicSeparatorOptions.Add(option.Id, option);
				}
			}
		}

		/// <summary>
		/// Returns the separator registered under the given Id by the static constructor.
		/// </summary>
		public static GalvanicSeparator GetGalvanicSeparator(Guid id)
		{
			// Uses the dictionary indexer, so an Id that no separator has raises
			// KeyNotFoundException instead of returning null.
			return _galvanicSeparators[id];
		}

		/// <summary>
		/// Returns the option registered under the given Id, searching the options of all four
		/// separators at once. The caller does not need to know which separator owns the option.
		/// </summary>
		public static GalvanicSeparatorOption GetGalvanicSeparatorOption(Guid id)
		{
			// As with separators, an unknown Id raises KeyNotFoundException rather than producing
			// null.
			return _galvanicSeparatorOptions[id];
		}
	}
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	/// <summary>
	/// Represents the configuration object of the speed extraction.
	/// </summary>
	public class XmcSpeedExtraction : XmcExtractionProcessing
	{
		/// <summary>
		/// The element definitions for the <see cref="XmcSpeedExtraction"/> object.
		/// </summary>
		public static readonly PersistedElementDefinition<XmcSpeedExtraction> PersistanceDefinition =
			new PersistedElementDefinition
				<XmcSpeedExtraction>("75ec7bcf-f9d4-4411-8151-b15bf194eef1", new IPropertyDefinition<XmcSpeedExtraction>[0],
									 id => { return new XmcSpeedExtraction(id); }, XmcExtractionProcessing.PersistanceDefinition);

		/// <summary>
		/// Limits are held in revolutions per minute and converted on each request to the default
		/// unit of rotation speed, so a different default unit still gives 0 and 5000 rpm.
		/// </summary>
		private static readonly PhysicalValue _defaultMinSpeed = new PhysicalValue(0.0f, SystemUnitsProvider.Units.RevolutionPerMinute, true);
		private static readonly PhysicalValue _defaultMaxSpeed = new PhysicalValue(5000.0f, SystemUnitsProvider.Units.RevolutionPerMinute, true);

		private XmcExtractionOutput _output;

		/// <summary>
		/// The configuration node type.
		/// </summary>
		protected override ConfigurationNodeType NodeType
		{
			get { return XmcConfigurationNodeTypeProvider.XmcSpeedExtraction; }
		}

		/// <summary>
		/// Gets object's definition.
		/// </summary>
		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		/// <summary>
		/// Gets the <see cref="XmcExtractionOutput"/> of the extraction.
		/// </summary>
		public XmcExtractionOutput Output
		{
			get { return _output; }
		}

		/// <summary>
		/// Gets the <see cref="XmcExtractionType"/> of the extraction.
		/// </summary>
		public override XmcExtractionType ExtractionType
		{
			get { return XmcExtractionType.Speed; }
		}

		/// <summary>
		/// Gets the list of <see cref="XmcExtractionOutput"/> of the extraction.
		/// </summary>
		public override ReadOnlyCollection<XmcExtractionOutput> Outputs
		{
			// A new single-element list is built on each call, so callers cannot alter the output
			// held by this node.
			get { return new List<XmcExtractionOutput> { _output }.AsReadOnly(); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmcSpeedExtraction"/> class.
		/// </summary>
		public XmcSpeedExtraction()
		{
			Initialize();
		}

		private XmcSpeedExtraction(Guid id)
			: base(id)
		{
			// Both constructors create output 0, so _output is never null after construction.
			Initialize();
		}

		/// <summary>
		/// Copies the configuration from a source node with the help of a <see cref="ConfigCloneManager"/>
		/// </summary>
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			var source = sourceNode as XmcSpeedExtraction;
			if (source?._output != null)
			{
				// A new output bound to this node replaces the one from construction, keeping the
				// source's index; the source's output object is not shared.
				_output = new XmcExtractionOutput(this, source._output.Index);
			}
		}

		internal override PhysicalQuantity GetPhysicalQuantity(Int32 outputIndex)
		{
			// Only the index of the single output is accepted; any other index throws.
			if (outputIndex == _output.Index)
			{
				return SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
			}
			throw new ArgumentOutOfRangeException("outputIndex");
		}

		/// <summary>
		/// The output index is ignored because this extraction has one output and fixed limits.
		/// </summary>
		internal override PhysicalValue GetDefaultMinFullDisplayValue(Int32 outputIndex)
		{
			return _defaultMinSpeed.ConvertTo(SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit);
		}

		internal override PhysicalValue GetDefaultMaxFullDisplayValue(Int32 outputIndex)
		{
			return _defaultMaxSpeed.ConvertTo(SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit);
		}

		internal override Rectifier GetPreferredRectifier(Int32 outputIndex)
		{
			// No rectifier is chosen for speed outputs; null is returned for every index.
			return null;
		}

		internal override Rectifier GetMeasuredDataRectifier(Int32 outputIndex)
		{
			return null;
		}

		private void Initialize()
		{
			_output = new XmcExtractionOutput(this, 0);
		}
	}
}

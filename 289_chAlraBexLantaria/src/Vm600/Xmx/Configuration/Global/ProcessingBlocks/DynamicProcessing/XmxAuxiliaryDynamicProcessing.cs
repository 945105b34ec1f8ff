/*
 * Defines the auxiliary-mode dynamic processing block. It adds a persisted update rate to the
 * inherited processing settings, fixes the displayed name and reports no data entity domains. It
 * also registers a persistence definition that chains to the base block's definition. New blocks
 * get their defaults from the rectifier constructor, while loaded blocks are built through the id
 * constructor and have their values filled in from that definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing
{
    public partial class XmxAuxiliaryDynamicProcessing : XmxDynamicProcessing
    {
        #region Class members

        #region Persisted members

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "UpdateRate")]
        public TimeSpan UpdateRate
        {
            // The value is held in the inherited store under the property name, not in a field of
            // this class.
            get { return GetValue<TimeSpan>(nameof(UpdateRate)); }
            set { SetValue(value, nameof(UpdateRate)); }
        }

        #endregion
        #endregion
        #region Interface implementation

        #region IObjectWithName implementation

        public override string Name
        {
            get { return Localization.Packages.Vm600.Xmx.AuxiliaryResolution; }
            // The setter discards assignments, so Name always reads as the localized auxiliary
            // resolution text.
            set { }
        }

        #endregion

        #endregion

        #region Constructor

        public XmxAuxiliaryDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier) : base(spectrumDefaultPreferredRectifier)
        {
            // Defaults for a newly created block are one hour between updates and a spectrum
            // average count of 1.
            UpdateRate = TimeSpan.FromHours(1);
            SpectrumAverageNumber = 1;
        }

        /// <summary>
        /// The persistence factory below uses this constructor, so it sets no defaults and leaves
        /// the values to the loaded data.
        /// </summary>
        public XmxAuxiliaryDynamicProcessing(Guid id) : base(id)
        {
        }

        #endregion

        #region Properties

        public override XmxMeasurementMode MeasurementMode => XmxMeasurementMode.Auxiliary;

        /// <summary>
        /// Auxiliary processing exposes no data entity domains.
        /// </summary>
        public override IEnumerable<DataEntityDomain> Domains => Enumerable.Empty<DataEntityDomain>();

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region Persistance

        #region Definition

        /// <summary>
        /// Runs once before the type is first used and assigns the read-only definition. The three
        /// entries are the properties this type persists itself, and the last argument links
        /// XmxDynamicProcessing's definition as its parent.
        /// </summary>
        static XmxAuxiliaryDynamicProcessing()
        {
            var name = "XmxAuxiliaryDynamicProcessing";

            var properties = new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmxAuxiliaryDynamicProcessing>[]
            {
                new ObjectDefinition<XmxAuxiliaryDynamicProcessing, TimeSpan>("UpdateRate", p => p.UpdateRate, (p, r) => p.UpdateRate = r, true),
                new ObjectDefinition<XmxAuxiliaryDynamicProcessing, XmxSpectrumAveragingMethod>(nameof(SpectrumAveragingMethod), p => p.SpectrumAveragingMethod, (p, m) => p.SpectrumAveragingMethod = m, true),
                new ObjectDefinition<XmxAuxiliaryDynamicProcessing, int>(nameof(SpectrumAverageNumber), p => p.SpectrumAverageNumber, (p, n) => p.SpectrumAverageNumber = n, true),
            };

            PersistanceDefinition = new PersistedElementDefinition<XmxAuxiliaryDynamicProcessing>(name, properties, id => new XmxAuxiliaryDynamicProcessing(id), XmxDynamicProcessing.PersistanceDefinition);
        }

        public static readonly PersistedElementDefinition<XmxAuxiliaryDynamicProcessing> PersistanceDefinition;

        #endregion
        #endregion
    }
}

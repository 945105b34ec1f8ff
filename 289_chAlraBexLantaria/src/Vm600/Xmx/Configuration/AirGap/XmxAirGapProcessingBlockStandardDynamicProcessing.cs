/*
 * Gives air-gap monitoring sections a standard dynamic processing variant. It persists under its
 * own element name but adds no properties of its own, and it reports no data entity domains. The
 * rectifier constructor creates a new configuration through the base class. The Guid constructor
 * is what the persistence factory calls when loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;


namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.AirGap
{
    public class XmxAirGapProcessingBlockStandardDynamicProcessing : XmxStandardDynamicProcessing
    {
    #region Fields

        /// <summary>
        /// Hides the base definition so this type persists under its own name. The static
        /// constructor assigns it.
        /// </summary>
        public new static readonly PersistedElementDefinition<XmxAirGapProcessingBlockStandardDynamicProcessing> PersistanceDefinition;
    #endregion Fields

    #region Public members

        #region Persistance
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion Persistance
        /// <summary>
        /// Always an empty sequence, so callers that enumerate domains get none from this
        /// processing.
        /// </summary>
        public override IEnumerable<DataEntityDomain> Domains => Enumerable.Empty<DataEntityDomain>();
        #endregion Public members

    #region Construction and Finalization
        public XmxAirGapProcessingBlockStandardDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier) : base(spectrumDefaultPreferredRectifier) { }
        
        /// <summary>
        /// Called by the persistence factory. The inherited values come from the chained base
        /// definition.
        /// </summary>
        public XmxAirGapProcessingBlockStandardDynamicProcessing(Guid id) : base(id) { }

        /// <summary>
        /// The property array is empty. Passing the base definition is what still persists the
        /// inherited standard processing properties.
        /// </summary>
        static XmxAirGapProcessingBlockStandardDynamicProcessing()
        {
            PersistanceDefinition = new PersistedElementDefinition<XmxAirGapProcessingBlockStandardDynamicProcessing>
                                        (
                                                PersistanceStrings.XmxAirGapProcessingBlockStandardDynamicProcessing,
                                                new IPropertyDefinition<XmxAirGapProcessingBlockStandardDynamicProcessing>[] {},
                                                id => new XmxAirGapProcessingBlockStandardDynamicProcessing(id), XmxStandardDynamicProcessing.PersistanceDefinition
                                        );

            }

        #endregion Construction and Finalization
    }
}

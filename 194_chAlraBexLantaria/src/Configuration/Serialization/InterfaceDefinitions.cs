/*
 * Declares serialization definitions for three kinds of child element. Each one pairs a parent
 * getter and a key getter with a resolver that finds the child under its parent by that key.
 * Scalar components and processed waveforms are keyed by Index, and constant entities by
 * DefinitionId.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;

namespace ch.AlraBex.Lantaria.Configuration.Serialization {
    public static class InterfaceDefinitions {
        public static readonly ProvidedElementDefinition<IDmsScalarComponent, IDmsStaticDataEntity, int> DmsExtractedDataDefinition =
            new ProvidedElementDefinition<IDmsScalarComponent, IDmsStaticDataEntity, int>(StringTable.Get(51737),
                extractedData => extractedData.DataEntity,
                (extractedData, entity) => extractedData.Index,
                (entity, index) => entity.ScalarComponents.First(e => e.Index == index));

        public static readonly ProvidedElementDefinition<IDmsConstantEntity, IDmsConstantEntityProvider, Guid> DmsConstantEntityPersistanceDefinition =
            new ProvidedElementDefinition<IDmsConstantEntity, IDmsConstantEntityProvider, Guid>(StringTable.Get(52221),
                entity => entity.Provider,
                (entity, node) => entity.DefinitionId,
                (node, guid) => node.ConstantEntities.First(e => e.DefinitionId == guid));

        /// <summary>
        /// The resolver casts the match to the concrete waveform class, and as in the other two
        /// definitions, First throws InvalidOperationException when no child has the key.
        /// </summary>
        public static readonly ProvidedElementDefinition<IDmsXtranProcessedWaveform, DmsXtranProcessingBlock, int> DmsXtranProcessedWaveform =
            new ProvidedElementDefinition<IDmsXtranProcessedWaveform, DmsXtranProcessingBlock, int>(StringTable.Get(52176),
                extractedData => extractedData.ProcessingBlock,
                (extractedData, entity) => extractedData.Index,
                (entity, index) => (DmsXtranProcessedWaveform)entity.ProcessedWaveforms.First(e => e.Index == index));
    }
}

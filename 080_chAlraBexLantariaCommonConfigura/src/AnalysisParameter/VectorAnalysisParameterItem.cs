/*
 * Holds a vector as an amplitude and a phase, each a physical value with its own rectifier,
 * serialized by protobuf member number. It compares by value, clones with a fresh time stamp, and
 * converts itself into another vector's units and rectifiers, treating amplitude and phase
 * independently.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using JetBrains.Annotations;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
    [ProtoContract]
    public class VectorAnalysisParameterItem : StaticAnalysisParameterItem
    {
        public override AnalysisParameterType Type => AnalysisParameterType.Vector;

        [ProtoMember(1)]
        public PhysicalValue AmplitudeValue { get; set; }

        [ProtoMember(2)]
        public Rectifier AmplitudeRectifier { get; set; }

        [ProtoMember(3)]
        public PhysicalValue PhaseValue { get; set; }

        [ProtoMember(4)]
        public Rectifier PhaseRectifier { get; set; }

        /// <summary>
        /// Amplitude comes first, then phase, joined by a single space.
        /// </summary>
        public override string TextualValue =>
            FormatValue(AmplitudeValue, AmplitudeRectifier) + " " + FormatValue(PhaseValue, PhaseRectifier);

        public VectorAnalysisParameterItem()
        {
        }

        public VectorAnalysisParameterItem(
            [NotNull] Guid configurationNodeId,
            [NotNull] Guid definitionId,
            DateTime timeStamp) : base(configurationNodeId, definitionId, timeStamp)
        {
        }

        /// <summary>
        /// Ids and time stamp play no part; equality rests on the Equals of the physical values and
        /// rectifiers.
        /// </summary>
        public override bool ValueEquals(IAnalysisParameterItem other)
        {
            return other is VectorAnalysisParameterItem item &&
                   Equals(AmplitudeValue, item.AmplitudeValue) &&
                   Equals(AmplitudeRectifier, item.AmplitudeRectifier) &&
                   Equals(PhaseValue, item.PhaseValue) &&
                   Equals(PhaseRectifier, item.PhaseRectifier);
        }

        /// <summary>
        /// Physical values are cloned so the copy can be changed on its own, while rectifiers are
        /// shared. The copy keeps the ids but takes the current environment time.
        /// </summary>
        public override IAnalysisParameterItem Clone()
        {
            return new VectorAnalysisParameterItem(
                ConfigurationNodeId,
                DefinitionId,
                LantariaEnvironment.Instance.Now)
            {
                AmplitudeValue = AmplitudeValue?.Clone(),
                AmplitudeRectifier = AmplitudeRectifier,
                PhaseValue = PhaseValue?.Clone(),
                PhaseRectifier = PhaseRectifier
            };
        }

        /// <inheritdoc />
        public override void ConvertToSameUnitAndRectifier(IAnalysisParameterItem baseItem)
        {
            if (baseItem == null)
            {
                throw new ArgumentNullException(nameof(baseItem));
            }

            if (!(baseItem is VectorAnalysisParameterItem item))
            {
                throw new InvalidOperationException();
            }

            if (AmplitudeValue != null && item.AmplitudeValue != null)
            {
                // With both rectifiers, the value is converted in unit and rectifier together and
                // takes the base rectifier. With either rectifier missing, only the unit changes
                // and the rectifier stays.
                if (AmplitudeRectifier != null && item.AmplitudeRectifier != null)
                {
                    AmplitudeValue = AmplitudeValue.ConvertTo(item.AmplitudeValue.Unit, AmplitudeRectifier, item.AmplitudeRectifier);
                    AmplitudeRectifier = item.AmplitudeRectifier;
                }
                else
                {
                    AmplitudeValue = AmplitudeValue.ConvertTo(item.AmplitudeValue.Unit);
                }
            }

            // Phase follows the same rule as amplitude, whether or not the amplitude was
            // converted.
            if (PhaseValue != null && item.PhaseValue != null)
            {
                if (PhaseRectifier != null && item.PhaseRectifier != null)
                {
                    PhaseValue = PhaseValue.ConvertTo(item.PhaseValue.Unit, PhaseRectifier, item.PhaseRectifier);
                    PhaseRectifier = item.PhaseRectifier;
                }
                else
                {
                    PhaseValue = PhaseValue.ConvertTo(item.PhaseValue.Unit);
                }
            }
        }
    }
}

/*
 * Describes a time-domain extraction node that forwards its physical quantity and default display
 * range for each output to ExtractionType, passing along the matching value from the parent. The
 * parent is found by casting Parent to IDmsXtranTimeDomainExtractionParent; when no such parent
 * exists, null is passed instead, and ExtractionType decides the result. The node persists no
 * properties beyond its base definition.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranTimeDomainExtraction : DmsXtranTimeDomainExtractionBase
    {
        /// <summary>
        /// The empty property array means only the base time-domain properties are persisted; the
        /// factory rebuilds a node from its persisted id.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranTimeDomainExtraction> PersistanceDefinition = new PersistedElementDefinition<DmsXtranTimeDomainExtraction>(nameof(DmsXtranTimeDomainExtraction), new IPropertyDefinition<DmsXtranTimeDomainExtraction>[]
                                                                                                                                                                               {
                                                                                                                                                                               },
                                                                                                                                                                               id => new DmsXtranTimeDomainExtraction(id),
                                                                                                                                                                               DmsXtranTimeDomainExtractionBase.PersistanceDefinition);

        public DmsXtranTimeDomainExtraction()
        {
        }

        internal DmsXtranTimeDomainExtraction(Guid id) : base(id)
        {
        }

        public IDmsXtranTimeDomainExtractionParent ExtractionParent => GetExtractionParent<IDmsXtranTimeDomainExtractionParent>();

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override PhysicalQuantity GetPhysicalQuantity(int outputNumber)
        {
            // The null-conditional passes null when no parent is found, so this call does not
            // throw for a missing parent.
            return ExtractionType.GetPhysicalQuantity(outputNumber, ExtractionParent?.PhysicalQuantity);
        }

        public override PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber)
        {
            // The parent's maximum is only an input; ExtractionType chooses the value for the
            // given output.
            return ExtractionType.GetMaxFullDisplayValue(outputNumber, ExtractionParent?.DefaultMaxFullDisplayValue);
        }

        public override PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber)
        {
            // The parent's minimum is only an input; ExtractionType chooses the value for the
            // given output.
            return ExtractionType.GetMinFullDisplayValue(outputNumber, ExtractionParent?.DefaultMinFullDisplayValue);
        }

        protected override T GetExtractionParent<T>()
        {
            // The as-cast gives null when the parent is of another type, which the
            // null-conditional calls above depend on.
            return Parent as T;
        }
    }
}

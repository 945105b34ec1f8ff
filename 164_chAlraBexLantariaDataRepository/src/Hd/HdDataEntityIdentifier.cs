/*
 * Identifies a data entity by a Guid and a revision number, and describes how that pair is
 * persisted. A static constructor builds one shared persistence definition that maps both
 * properties, with a factory that calls the private constructor so an empty instance can be
 * created and then filled through the definition's setters. Equality and hashing use both values.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataEntityIdentifier : IDefinedObject, IHdDataEntityIdentifier
    {
        #region Static Fields

        public static PersistedElementDefinition<HdDataEntityIdentifier> PersistanceDefinition;

        public static Version CurrentVersion;

        #endregion

        #region Constructors

        static HdDataEntityIdentifier()
        {
            // Built once for the type and returned by ElementDefinition; the setter lambdas can
            // write the private setters because they are declared inside this class.
            PersistanceDefinition = new PersistedElementDefinition<HdDataEntityIdentifier>(
                                        "HdDataEntityIdentifier",
                                        new IPropertyDefinition<HdDataEntityIdentifier>[]
                                        {
                                            new ObjectDefinition<HdDataEntityIdentifier, Guid>(
                                                "DataEntityId",
                                                model => model.DataEntityId,
                                                (model, v) => model.DataEntityId = v,
                                                true),
                                            new ObjectDefinition<HdDataEntityIdentifier, int>(
                                                "DataEntityRevision",
                                                model => model.DataEntityRevision,
                                                (model, v) => model.DataEntityRevision = v,
                                                true)
                                        },
                                        () => new HdDataEntityIdentifier(),
                                        null,
                                        null);
            CurrentVersion = new Version(1, 0);
        }

        /// <summary>
        /// Reached only through the factory in the definition; the id stays Guid.Empty and the
        /// revision 0 until the setters run.
        /// </summary>
        private HdDataEntityIdentifier()
        { }

        public HdDataEntityIdentifier(Guid dataEntityId, int dataEntityRevision)
        {
            DataEntityId = dataEntityId;
            DataEntityRevision = dataEntityRevision;
        }

        #endregion

        #region Public properties

        public Guid DataEntityId { get; private set; }

        public int DataEntityRevision { get; private set; }

        #endregion

        #region Implementation of IDefinitionCapableObject

        public IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region IEquatable Members

        public bool Equals(IHdDataEntityIdentifier other)
        {
            // A null argument fails the type test and gives false, as does any other
            // implementation of the interface, even one with the same id and revision.
            return other is HdDataEntityIdentifier && DataEntityId == other.DataEntityId && DataEntityRevision == other.DataEntityRevision;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not this type becomes null here, so the result is false.
            return Equals(obj as HdDataEntityIdentifier);
        }

        public override int GetHashCode()
        {
            // XOR of the Guid hash with the revision, so revisions 1 and 2 of the same id give
            // hashes that differ only in the two lowest bits.
            return DataEntityId.GetHashCode() ^ DataEntityRevision;
        }

        #endregion

    }
}

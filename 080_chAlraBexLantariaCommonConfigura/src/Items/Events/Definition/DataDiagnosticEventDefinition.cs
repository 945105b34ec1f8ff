/*
 * Defines a diagnostic event definition that is identified by a Guid generated at construction and
 * carries a level; both are serialized as protobuf fields 1 and 2 and are also described for
 * persistence by a shared element definition built in the static constructor. The name is not
 * stored but computed from the level on every read, using localized DiagnosticRule strings.
 * Equality and the hash code depend only on the id, so the level plays no part in comparisons. The
 * data domain is always Machine.
 */
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
    /// <inheritdoc cref="IDataDiagnosticEventDefinition" />
    [ProtoContract]
    public class DataDiagnosticEventDefinition : IDataDiagnosticEventDefinition
    {
        #region Fields

        /// <summary>
        /// Not readonly, so the setter registered in the static constructor can assign it after the
        /// persistence factory creates an empty instance.
        /// </summary>
        [ProtoMember(1)]
        Guid _id;

        [ProtoMember(2)]
        LantariaEventLevel _level;

        #endregion

        #region Properties

        /// <summary>
        /// Public and mutable but assigned only by the static constructor; ElementDefinition
        /// returns this same shared object for every instance.
        /// </summary>
        public static PersistedElementDefinition<DataDiagnosticEventDefinition> PersistanceDefinition;

        /// <inheritdoc />
        public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc cref="ILantariaEventDefinition.Id" />
        public Guid Id => _id;

        /// <inheritdoc cref="ILantariaEventDefinition.Name" />
        public string Name => GetName();

        /// <inheritdoc cref="ILantariaEventDefinition.Level" />
        public LantariaEventLevel Level => _level;

        /// <inheritdoc cref="ILantariaEventDefinition.DataDomain" />
        public DataDomain DataDomain => DataDomain.Machine;

        #endregion

        #region Constructors

        /// <summary>
        /// The persistence factory in the static constructor uses this to create the empty instance
        /// whose fields the property setters then fill.
        /// </summary>
        private DataDiagnosticEventDefinition() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataDiagnosticEventDefinition" /> class.
        /// </summary>
        /// <param name="level">The <see cref="LantariaEventLevel" />.</param>
        public DataDiagnosticEventDefinition(LantariaEventLevel level)
        {
            // Every call yields a new id, so two definitions created with the same level are never
            // equal.
            _id = Guid.NewGuid();
            _level = level;
        }

        #endregion

        #region Implementation of IEquatable<ILantariaEventDefinition>

        /// <inheritdoc />
        public bool Equals(ILantariaEventDefinition other)
        {
            // The type test also accepts subclasses; Equals(object) adds an exact runtime type
            // check before delegating here.
            if (!(other is DataDiagnosticEventDefinition copyOfOther))
            {
                return false;
            }

            return copyOfOther._id.Equals(_id);
        }

        #endregion

        #region Implementation and Overrides of Object

        /// <inheritdoc />
        public override bool Equals(object obj)
            => obj != null && (ReferenceEquals(this, obj) || (obj.GetType() == GetType() && Equals(obj as ILantariaEventDefinition)));

        /// <inheritdoc />
        public override int GetHashCode()
            => _id.GetHashCode();

        #endregion

        #region privates

        /// <summary>
        /// Called on every read of Name, so a level changed through the persistence setter is
        /// reflected immediately.
        /// </summary>
        private string GetName()
        {
            switch (Level)
            {
                case LantariaEventLevel.Error:
                    return DiagnosticRule.EventDefinitionNameDanger;
                case LantariaEventLevel.Warning:
                    return DiagnosticRule.EventDefinitionNameAlert;
                case LantariaEventLevel.Information:
                    return DiagnosticRule.EventDefinitionNameInformation;
                default:
                    // Any other level, including an undefined value cast to the enum, makes
                    // reading Name throw.
                    throw new ArgumentOutOfRangeException(nameof(Level), Level, null);
            }
        }

        #endregion

        #region Persistance Definitions

        /// <summary>
        /// Describes the Id and Level properties with getters and setters on the backing fields, so
        /// persistence reads and writes the fields directly, bypassing the constructor that would
        /// generate a new id.
        /// </summary>
        static DataDiagnosticEventDefinition()
        {
            var typeName = nameof(DataDiagnosticEventDefinition);
            IPropertyDefinition<DataDiagnosticEventDefinition>[] properties =
            {
                new ObjectDefinition<DataDiagnosticEventDefinition,Guid>(nameof(Id), m=>m._id, (m,v)=>m._id = v, true),
                new ObjectDefinition<DataDiagnosticEventDefinition,LantariaEventLevel>(nameof(Level), m=>m._level, (m,v)=>m._level = v, true)
            };
            // The type name used for persistence is the class name, so renaming the class changes
            // the persisted name.
            PersistanceDefinition = new PersistedElementDefinition<DataDiagnosticEventDefinition>(typeName, properties, () => new DataDiagnosticEventDefinition());
        }

        #endregion
    }
}

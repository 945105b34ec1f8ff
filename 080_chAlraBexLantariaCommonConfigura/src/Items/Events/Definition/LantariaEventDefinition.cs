/*
 * Abstract base for event definitions that are identified by a Guid and serialized with
 * protobuf-net. The display name is looked up lazily from resources, keyed by the "event" type,
 * the id and "name", and then cached. Equality and hashing depend only on the id, whether compared
 * through the interface, Object.Equals or the operators.
 */
using System;
using ch.AlraBex.Lantaria.Resources;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
    /// <summary>
    /// Represents an event definition.
    /// </summary>
    [ProtoContract]
    public abstract class LantariaEventDefinition : ILantariaEventDefinition, IEquatable<ILantariaEventDefinition>
    {
        #region KeyAndNames
        public const string RESOURCE_TYPE_KEY = "event";
        public const string RESOURCE_NAME_KEY = "name";        
        #endregion

        #region Member

        /// <summary>
        /// Serialized as field 1; this is the only value used for equality and hashing.
        /// </summary>
        [ProtoMember(1)]
        private readonly Guid _Id;

        /// <summary>
        /// Serialized as field 2; while it is non-null, Name skips the resource lookup.
        /// </summary>
        [ProtoMember(2)]
        private string _name;

        #endregion


        #region Public Methodes

        public Guid Id
        {
            get { return _Id; }
        }

        public string Name
        {
            get
            {
                // The lookup runs once; a missing resource is stored as an empty string so later
                // reads do not retry it.
                if (_name == null)
                {
                    _name = LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCE_TYPE_KEY,
                                                                                        _Id,
                                                                                        RESOURCE_NAME_KEY));
                    if (_name == null)
                    {
                        _name = string.Empty;
                    }
                }

                return _name;
            }
        }

        [ProtoMember(3)]
        public DataDomain DataDomain { get; private set; }
        #endregion


        #region Constructors

        protected LantariaEventDefinition(Guid id, DataDomain dataDomain)
        {
            _Id = id;
            DataDomain = dataDomain;
        }

        /// <summary>
        /// Leaves _Id as Guid.Empty and DataDomain at its default value.
        /// </summary>
        protected LantariaEventDefinition ()
	    {
	    }
        #endregion

        #region Equatable Implementation

        public bool Equals(ILantariaEventDefinition other)
        {
            //Each eventDefinition must have a unique ID
            LantariaEventDefinition compareTo = other as LantariaEventDefinition;
            // A null argument or any implementation not derived from this class is unequal, even
            // if its Id matches.
            if (other is LantariaEventDefinition == false)
            {
                return false;
            }

            return compareTo._Id.Equals(this._Id);
        }

        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Unlike Equals(ILantariaEventDefinition), this requires the exact runtime type, so
            // two subclasses with the same id are unequal here.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((LantariaEventDefinition)obj);
        }

        public override int GetHashCode()
        {
            return (this._Id.GetHashCode());
        }

        public static bool operator ==(LantariaEventDefinition definition1, LantariaEventDefinition definition2)
        {
            // The static Object.Equals treats two nulls as equal and one null as unequal before it
            // calls the override.
            return Equals(definition1, definition2);
        }

        public static bool operator !=(LantariaEventDefinition definition1, LantariaEventDefinition definition2)
        {
            return !(definition1 == definition2);
        }

        #endregion
    }
}

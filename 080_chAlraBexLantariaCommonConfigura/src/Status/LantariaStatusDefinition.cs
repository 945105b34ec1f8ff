/*
 * Immutable description of a status, holding its id, name and data domain, serialized by ProtoBuf
 * as a reference. Identity rests on the Guid alone, so name and data domain take no part in Equals
 * or GetHashCode.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
    [ProtoContract(AsReferenceDefault = true)]
    public class LantariaStatusDefinition: ILantariaStatusDefinition, IEquatable<ILantariaStatusDefinition>
    {
        [ProtoMember(1)]
        private readonly Guid _id;

        [ProtoMember(2)]
        private readonly string _name;

        [ProtoMember(3)]
        private readonly DataDomain _dataDomain;


        public Guid Id => this._id;
        
        public string Name => this._name;

        public DataDomain DataDomain => this._dataDomain;

        public LantariaStatusDefinition(Guid id, string name, DataDomain dataDomain)
        {
            _id = id;
            _name = name;
            _dataDomain = dataDomain;
        }
        /// <summary>
        /// The parameterless constructor leaves all three fields at their defaults for ProtoBuf to
        /// fill.
        /// </summary>
        private LantariaStatusDefinition() { }

        public override bool Equals(object obj)
        {
            // Null, or an object that is not a status definition, gives false; otherwise the typed
            // Equals decides.
            return obj is ILantariaStatusDefinition item && this.Equals(item);
        }

        public bool Equals(ILantariaStatusDefinition other)
        {
            // Another ILantariaStatusDefinition implementation with the same Id is not equal, which
            // keeps this consistent with hashing on the Id.
            return other is LantariaStatusDefinition item && item._id.Equals(this._id);
        }

        public override int GetHashCode() => this._id.GetHashCode();

    }
}

/*
 * Holds one mapping exception: an identifier, a Unit and a Rectifier. A static persistence
 * definition lists these three properties with getters and setters, and ElementDefinition exposes
 * it. Clone builds a new instance carrying the same values.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.OpcServer.Configuration
{
    [Serializable]
    public class MappingExceptionConfiguration : ICloneable<MappingExceptionConfiguration>, ICloneable, IDefinedObject, IDefinitionCapableObject
    {
        /// <summary>
        /// Elements are stored under the name DerogationConfiguration, not the class name. The
        /// final lambda creates an empty instance that the setters then fill.
        /// </summary>
        public static readonly PersistedElementDefinition<MappingExceptionConfiguration> PersistanceDefinition =
            new PersistedElementDefinition<MappingExceptionConfiguration>("DerogationConfiguration",
                new IPropertyDefinition<MappingExceptionConfiguration>[]
                {
                new ObjectDefinition<MappingExceptionConfiguration, string>("Identifier", n => n.Identifier, (n, v) => n.Identifier = v, true),
                new ObjectDefinition<MappingExceptionConfiguration, Unit>("Unit", n => n.Unit, (n,v) => n.Unit = v, true),
                new ObjectDefinition<MappingExceptionConfiguration, Rectifier>("Rectifier", n => n.Rectifier, (n, v) => n.Rectifier = v, true)
                }, () => new MappingExceptionConfiguration());

        public IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public string Identifier { get; set; }

        public Unit Unit { get; set; }

        public Rectifier Rectifier { get; set; }

        public MappingExceptionConfiguration Clone()
        {
            // Unit and Rectifier are assigned as they are; this method does not clone them itself.
            return new MappingExceptionConfiguration
            {
                Identifier = this.Identifier,
                Unit = this.Unit,
                Rectifier = this.Rectifier
            };
        }

        object ICloneable.Clone()
        {
            // Forwards to the typed Clone, so both interfaces return the same kind of copy.
            return this.Clone();
        }
    }


}

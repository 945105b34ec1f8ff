using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// This interface defines the provider, which provides <see cref="IBooleanEntity"/>s.
    /// </summary>
    /// <seealso cref="IDefinedObject" />
    /// <seealso cref="IIdentifiableDefinedObject" />
    /// <seealso cref="IDefinitionCapableObject" />
    public interface IBooleanEntityProvider : IIdentifiableDefinedObject
    {
        /// <summary>
        /// Gets the <see cref="IBooleanEntity"/>s provide by this provider.
        /// </summary>
        /// <value>
        /// The <see cref="IBooleanEntity"/>s of this provider.
        /// </value>
        IEnumerable<IBooleanEntity> BooleanEntities { get; }

        /// <summary>
        /// Gets all <see cref="IBooleanEntity"/>s from this provider, which match the given filter and add them to the list.
        /// </summary>
        /// <typeparam name="TBooleanEntity">The type of the boolean entity.</typeparam>
        /// <param name="list">The list to add the <see cref="IBooleanEntity"/>s to.</param>
        /// <param name="filter">The filter.</param>
        /// <exception cref="System.ArgumentNullException">
        /// When no list was given.
        /// or
        /// When no filter was given.
        /// </exception>
        void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
            where TBooleanEntity : IBooleanEntity;
    }
}

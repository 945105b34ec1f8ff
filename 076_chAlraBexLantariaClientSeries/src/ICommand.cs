using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Rappresents an Lantaria Command eligible to be executed.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Gets the command creation date.
        /// </summary>
        /// <value>The command creation date.</value>
        DateTime CommandCreationDate { get; }

        /// <summary>
        /// Gets a value indicating command group identifier.
        /// </summary>
        /// <value>The command group identifier.</value>
        Guid CommandGroupId { get; }

        /// <summary>
        /// Executes the command.
        /// </summary>
        void Execute();
    }
}

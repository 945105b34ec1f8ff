/*
 * Scope and case sensitivity for a uniqueness check.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public interface IUniqueDefinition
    {
        string Scope { get; }

        bool CaseSensitive { get; }
    }
}

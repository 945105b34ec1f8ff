/*
 * Session cache keyed by any type; entries are read with a try-pattern and stored with AddCache.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public interface IConfigurationValidationSession
    {
        bool TryGetCache<TKey, TCache>(TKey key, out TCache cache);

        void AddCache<TKey, TCache>(TKey key, TCache cache);
    }
}

/*
 * Abstract base for exceptions whose message comes either from a ResourceManager lookup or as
 * already localized text; in both cases LantariaException then runs string.Format with args. The
 * lookup runs in the constructor initializer before the base constructor, so a failed lookup is
 * thrown from the constructor itself.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria
{
    [Serializable]
    public abstract class LantariaLocalizedException : LantariaException
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LantariaLocalizedException));


        protected LantariaLocalizedException(ResourceManager resourceManager, String resourceKey, CultureInfo culture, params Object[] args) 
            : 
                base(GetString(resourceManager, resourceKey, culture), args)
        { }


        protected LantariaLocalizedException(ResourceManager resourceManager, String resourceKey, params Object[] args)
            : 
                base(GetString(resourceManager, resourceKey), args)
        { }


        protected LantariaLocalizedException(Exception innerException, ResourceManager resourceManager, String resourceKey, CultureInfo culture, params Object[] args)
            : 
                base(innerException, GetString(resourceManager, resourceKey, culture), args)
        { }


        protected LantariaLocalizedException(Exception innerException, ResourceManager resourceManager, String resourceKey, params Object[] args)
            : 
                base(innerException, GetString(resourceManager, resourceKey), args)
        { }


        protected LantariaLocalizedException(String localizedMessage, params Object[] args)
            : 
                base(localizedMessage, args)
        { }


        protected LantariaLocalizedException(Exception innerException, String localizedMessage, params Object[] args) 
            : 
                base(innerException, localizedMessage, args)
        { }


        protected LantariaLocalizedException(SerializationInfo info, StreamingContext context)
            :
                base(info, context)
        { }


        /// <summary>
        /// Rejects a null manager and a null or empty key with ArgumentNullException. With culture
        /// null, ResourceManager.GetString uses the current UI culture. A key absent from the
        /// resources yields null, which string.Format in the base constructor rejects with
        /// ArgumentNullException.
        /// </summary>
        private static string GetString(ResourceManager resourceManager, String resourceKey, CultureInfo culture)
        {
            if (resourceManager == null)
            {
                throw new ArgumentNullException(nameof(resourceManager));
            }

            if (String.IsNullOrEmpty(resourceKey))
            {
                throw new ArgumentNullException(nameof(resourceKey));
            }
            
            try
            {
                return culture != null ? resourceManager.GetString(resourceKey, culture) : resourceManager.GetString(resourceKey);
            }
            catch (MissingManifestResourceException ex)
            {
                // The failure is logged with key and culture and then rethrown unchanged, so
                // construction still fails.
                _logger.Error(ex, "Error loading resource '{0}' with culture {1}", resourceKey, culture);

                throw;
            }
        }

        
        /// <summary>
        /// Overload for the constructors without a culture; passing null falls back to the current
        /// UI culture.
        /// </summary>
        private static string GetString(
            ResourceManager resourceManager,
            String resourceKey) => GetString(resourceManager, resourceKey, null);
    }
}

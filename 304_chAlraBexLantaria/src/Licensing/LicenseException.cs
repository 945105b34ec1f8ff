/*
 * Defines a localized licensing exception that can carry zero or more product and feature pairs.
 * Every constructor builds the message from a resource manager and key, optionally with a culture
 * and an inner exception. Some constructors add one pair or a given array of pairs to a private
 * list. The first-pair properties read from that list and fall back to Guid.Empty and -1 when it
 * is empty, and serialization stores the list under one key that the deserializing constructor
 * reads back.
 */
using System;
using System.Globalization;
using System.Resources;
using ch.AlraBex.Lantaria.Localization;

using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria.Licensing
{
    [Serializable]
    public class LicenseException : LantariaLocalizedException
    {
        /// <summary>
        /// Reported by ProductFeature when the exception holds no error item.
        /// </summary>
        private const int NO_FEATURE_VALUE = -1;
        
        /// <summary>
        /// Only the first recorded item is reported; when several were passed, the others are
        /// reachable only through ErrorItems.
        /// </summary>
        public Guid ProductGuid
        {
            get
            {
                if (m_errorItems.Count > 0)
                {
                    return m_errorItems[0].ProductGuid;
                }
                
                return Guid.Empty;
            }
        }
        
        public int ProductFeature
        {
            get
            {
                if (m_errorItems.Count > 0)
                {
                    return m_errorItems[0].ProductFeature;
                }

                return NO_FEATURE_VALUE;
            }
        }
        
        /// <summary>
        /// ToArray copies the list, so changing the returned array does not alter the exception's
        /// items.
        /// </summary>
        public ErrorItem[] ErrorItems
        {
            get
            {
                return m_errorItems.ToArray();
            }
        }
        
        /// <summary>
        /// When this is true, ProductGuid and ProductFeature return real values rather than their
        /// fallbacks.
        /// </summary>
        public bool ContainsFeatureInformation
        {
            get
            {
                return m_errorItems.Count > 0;
            }
        }

        /// <summary>
        /// Constructors without pair arguments leave this empty, and the serialization constructor
        /// replaces it with the stored list.
        /// </summary>
        private readonly List<ErrorItem> m_errorItems = new List<ErrorItem>();
        
        #region Contructors
        
        public LicenseException(ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args) 
            : base(resourceManager, resourceKey, culture, args)
        {
        }
        
        public LicenseException(Guid packageGuid, int packageFeature, ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args) 
            : base(resourceManager, resourceKey, culture, args)
        {
            m_errorItems.Add(new ErrorItem(packageGuid, packageFeature));
        }
        
        public LicenseException(ResourceManager resourceManager, string resourceKey, params object[] args) 
            : base(resourceManager, resourceKey, args)
        {
        }
        
        public LicenseException(Guid packageGuid, int packageFeature, ResourceManager resourceManager, string resourceKey, params object[] args) 
            : base(resourceManager, resourceKey, args)
        {
            m_errorItems.Add(new ErrorItem(packageGuid, packageFeature));
        }
        
        /// <summary>
        /// Every given item is copied in order, and a null array makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        public LicenseException(ErrorItem[] errorItems, ResourceManager resourceManager, string resourceKey, params object[] args) 
            : base(resourceManager, resourceKey, args)
        {
            m_errorItems.AddRange(errorItems);
        }

        public LicenseException(Exception innerException, ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args) 
            : base(innerException, resourceManager, resourceKey, culture, args)
        {
        }
        
        public LicenseException(Exception innerException, Guid packageGuid, int packageFeature, ResourceManager resourceManager, string resourceKey, CultureInfo culture, params object[] args) 
            : base(innerException, resourceManager, resourceKey, culture, args)
        {
            m_errorItems.Add(new ErrorItem(packageGuid, packageFeature));
        }
        
        public LicenseException(Exception innerException, ResourceManager resourceManager, string resourceKey, params object[] args) 
            : base(innerException, resourceManager, resourceKey, args)
        {
        }
        
        public LicenseException(Exception innerException, Guid packageGuid, int packageFeature, ResourceManager resourceManager, string resourceKey, params object[] args) 
            : base(innerException, resourceManager, resourceKey, args)
        {
            m_errorItems.Add(new ErrorItem(packageGuid, packageFeature));
        }

        public LicenseException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
            // Replaces the initializer's empty list with the list that GetObjectData stored under
            // the same key.
            m_errorItems = (List<ErrorItem>) info.GetValue("m_errorItems", typeof(List<ErrorItem>));
        }
        
        /// <summary>
        /// Only the base data is restored here; no stored list is read, and this single pair
        /// becomes the only item.
        /// </summary>
        public LicenseException(Guid packageGuid, int packageFeature, SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
            m_errorItems.Add(new ErrorItem(packageGuid, packageFeature));
        }
        
        #endregion Contructors
        
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // This key must match the one the serialization constructor reads.
            info.AddValue("m_errorItems", m_errorItems);
        }

        /// <summary>
        /// Immutable pair that names a product by Guid and a feature by number; it is serializable
        /// so that it can be stored inside the serialized list.
        /// </summary>
        [Serializable]
        public struct ErrorItem
        {
            private readonly Guid m_productGuid;
            private readonly int m_productFeature;
            
            public Guid ProductGuid
            {
                get
                {
                    return m_productGuid;
                }
            }
            
            public int ProductFeature
            {
                get
                {
                    return m_productFeature;
                }
            }

            public ErrorItem(Guid guid, int feature)
            {
                m_productGuid = guid;
                m_productFeature = feature;
            }
        }
    }
}

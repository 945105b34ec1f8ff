using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
   /// <summary>
   /// Process-wide registry keyed by Id. It uses a plain Dictionary with no locking, so
   /// registration and lookup are meant to happen on one thread.
   /// </summary>
   public static class DocumentTypeManager
   {
      private static readonly Dictionary<Guid, IDocumentType> m_documentTypes = new Dictionary<Guid, IDocumentType>();

      /// <summary>
      /// Returns a list with all registered document types.
      /// </summary>
      public static IEnumerable<IDocumentType> DocumentTypes => m_documentTypes.Values;

      /// <summary>
      /// Returns the registered document type for the given ID.
      /// </summary>
      public static IDocumentType GetDocumentType(Guid id)
      {
         // Throws KeyNotFoundException when no type with this Id is registered.
         return m_documentTypes[id];
      }

      /// <summary>
      /// Returns the registered document type for the given system name.
      /// </summary>
      public static IDocumentType GetDocumentType(string systemName)
      {
         // This is a case-sensitive ordinal match. It returns null when nothing matches, and the
         // first of any duplicate system names, because only Ids are kept unique.
         return m_documentTypes.Values.FirstOrDefault(d => d.SystemName.Equals(systemName));
      }

      /// <summary>
      /// Registers the given document type.
      /// </summary>
      /// <exception cref="ArgumentException">Thrown if there's already a document type with same ID registered.</exception>
      public static void RegisterDocumentType(IDocumentType documentType)
      {
         // A second registration under the same Id is rejected rather than overwriting the first.
         if (m_documentTypes.ContainsKey(documentType.Id))
         {
            throw new ArgumentException(Resources.DocumentType_DuplicatedId);
         }
         m_documentTypes.Add(documentType.Id, documentType);
      }

      /// <summary>
      /// Removes the given document type from list of registered document types.
      /// </summary>
      public static void UnregisterDocumentType(IDocumentType documentType)
      {
         // Unregistering an unknown type is a no-op. Only the Id is compared, not the instance.
         if (!m_documentTypes.ContainsKey(documentType.Id))
         {
            return;
         }
         m_documentTypes.Remove(documentType.Id);
      }

      /// <summary>
      /// Helper method to find the default document type
      /// for the respective lantaria data type
      /// </summary>
      /// <param name="dataType"></param>
      /// <returns></returns>
      public static IDocumentType GetDefaultDocumentType(DataType dataType)
      {
         // Returns null when no type lists this data type. When several do, the result depends on
         // dictionary enumeration order, not on Priority.
         return m_documentTypes.Values.FirstOrDefault(t => t.DefaultForDataTypes.Contains(dataType));
      }
   }
}

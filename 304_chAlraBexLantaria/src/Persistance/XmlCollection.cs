using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Persistance
{
    /// <summary>
    /// Named group of objects in a document; the objects may be empty but are stored exactly as
    /// given.
    /// </summary>
    public class XmlCollection : IXmlItem
    {
        #region Public Constants
        /// <summary>
        /// the name of the collection element in a XML Lantaria document
        /// </summary>
        public const string COLLECTION = "Collection";

        /// <summary>
        /// the name of the Collection Name attribute in a XML Lantaria document representing
        /// </summary>
        public const string NAME = "Name";
        #endregion
        /// <summary>
        /// The name of the collection
        /// </summary>
        public string Name
        {
            get;
        }

        /// <summary>
        /// The collection objects
        /// </summary>
        public IEnumerable<XmlObject> CollectionObjects
        {
            get;
        }

        public XmlCollection(string collectionName, IEnumerable<XmlObject> collectionObjects)
        {
            Name = collectionName;
            CollectionObjects = collectionObjects;
        }
    }
}

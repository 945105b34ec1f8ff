namespace System.Xml
{
    public static class XmlDocumentExtension
    {
      /// <summary>
      /// Creates an attribute with the specified name and value.
      /// </summary>
      public static XmlAttribute CreateAttributeWithValue(
        this XmlDocument doc,
        string name,
        string value)
      {
        // Only creates the attribute. The caller still has to add it to an element.
        var retVal = doc.CreateAttribute(name);
        retVal.Value = value;
        return retVal;
      }
    }
}

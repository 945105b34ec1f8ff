/*
 * Holds one reference still to be resolved. It carries the Guid of the target object and the
 * action that assigns the resolved object. It also keeps the parent object, source document and
 * property name the reference came from. The constructor stores every value without checks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.ReferenceSolver;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
    public class ReferencingRequest
    {
        public Guid ReferencedObjectId { get; private set; }
        /// <summary>
        /// Called with the resolved object so that it can be written into the parent's property.
        /// </summary>
        public Action<Object> AssignementAction { get; private set; }
        public Object ParentObject { get; private set; }
        public XDocument SourceDocument { get; private set; }
        public string PropertyName { get; private set; }
        
        public ReferencingRequest(Action<Object> assignementAction, Guid referencedObjectId,    Object parentObject, XDocument sourceDocument, string propertyName)
        {
            AssignementAction = assignementAction;
            ReferencedObjectId = referencedObjectId;
            ParentObject = parentObject;
            SourceDocument = sourceDocument;
            PropertyName = propertyName;
        }
    }
}

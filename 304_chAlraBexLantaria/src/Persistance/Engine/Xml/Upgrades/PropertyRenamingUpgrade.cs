/*
 * Renames property entries inside persisted objects, editing the XDocument in place. For each
 * rename rule, Execute gathers every "Element" node whose Type attribute matches one of the rule's
 * types. It then rewrites the Name attribute of the first direct child that carries the old name.
 * Rules run in the order given, so a later rule sees names changed by earlier ones.
 */
using ch.AlraBex.Lantaria.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades
{
    public class PropertyRenamingUpgrade : XmlUpgradeBase

    {
        /// <summary>
        /// Enumerated again on each Execute call, so a lazy sequence is re-evaluated every time.
        /// </summary>
        private readonly IEnumerable<PropertyRenameInfo> _propertiesToChange;
        private static readonly Logger _logger = LoggerProvider.GetLogger("XmlUpgrade");


        public PropertyRenamingUpgrade(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, List<Tuple<PackageIdentifier, Version>> preRequisite, IEnumerable<PropertyRenameInfo> propertiesToChange) : base(packageIdentifier, fromVersion, toVersion, preRequisite)
        {
            _propertiesToChange = propertiesToChange;
        }

        /// <summary>
        /// Calls the base constructor without a prerequisite list.
        /// </summary>
        public PropertyRenamingUpgrade(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, IEnumerable<PropertyRenameInfo> propertiesToChange) : base(packageIdentifier, fromVersion, toVersion)
        {
  
            _propertiesToChange = propertiesToChange;
        }
        public override XDocument Execute(XDocument source)
        {
            foreach (var propertyToChange in _propertiesToChange)
            {
                // The nodes are collected into a List before any rename, so the edits below never
                // change the set being iterated.
                var elementToBeUpdated = GetObjectNodes(source, propertyToChange.ApplicableTypes);
                foreach (var element in elementToBeUpdated)
                {
                    RenameSubElement(element, propertyToChange.InitialPropertyName, propertyToChange.TargetPropertyName);
                }
            }


            return source;
        }

        /// <summary>
        /// Concatenates the matches for each type name. A type listed twice yields its elements
        /// twice, so a second child carrying the same old name would also be renamed.
        /// </summary>
        private IEnumerable<XElement> GetObjectNodes(XDocument source, IEnumerable<string> applicableTypes)
        {
            var result = new List<XElement>();
            foreach (var applicableType in applicableTypes)
            {
                result.AddRange(GetObjectNodes(source, applicableType));
            }

            return result;
        }

        /// <summary>
        /// Only direct children are searched, and only by their Name attribute. Children written
        /// with Prop_Name or Parent_Name, as the write engine does for provider references and
        /// object references, are not matched.
        /// </summary>
        private void RenameSubElement(XElement elementWithSubElementToChange, string initialPropertyName, string targetPropertyName)
        {
            // FirstOrDefault renames at most one child per call. When nothing matches, the
            // null-conditional chain leaves nameAttribute null and the element untouched.
            var previousCollection = elementWithSubElementToChange.Elements().FirstOrDefault(e => e.Attribute("Name")?.Value == initialPropertyName);
            var nameAttribute = previousCollection?.Attribute("Name");

            if (nameAttribute != null)
            {
                nameAttribute.Value = targetPropertyName;
                _logger.Information($"Property renamed from {initialPropertyName} to {targetPropertyName} on object with Id {previousCollection.Attribute("Name")?.Value ?? "NoId"} of type {previousCollection.Attribute("Type")?.Value}");
            }
        }

        /// <summary>
        /// Searches the whole document at any depth, comparing Type ordinally and case-sensitively;
        /// elements without a Type attribute never match a non-null type name.
        /// </summary>
        private IEnumerable<XElement> GetObjectNodes(XDocument source, string applicableType)
        {
            return source.Descendants("Element").Where(o => o.Attribute("Type")?.Value == applicableType);
        }

        /// <summary>
        /// One rename rule: an old and a new property name, plus the object type names it applies
        /// to. The constructor stores the arguments as given without checking them.
        /// </summary>
        public class PropertyRenameInfo
        {
            public string InitialPropertyName { get; }
            public string TargetPropertyName { get; }
            public IEnumerable<string> ApplicableTypes { get; }

            public PropertyRenameInfo([NotNull] string initialPropertyName, [NotNull] string targetPropertyName, [NotNull] IEnumerable<string> applicableTypes)
            {
                InitialPropertyName = initialPropertyName;
                TargetPropertyName = targetPropertyName;
                ApplicableTypes = applicableTypes;
            }
        }
    }
}

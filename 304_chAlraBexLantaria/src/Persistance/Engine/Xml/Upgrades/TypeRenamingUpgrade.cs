/*
 * Renames type names across a persisted XDocument, editing it in place. Each rule replaces every
 * Type attribute (written on object elements) and every ValueType attribute (written on provider
 * references) whose value exactly equals the old name, at any depth. Rules apply in sequence, so
 * rules A→B then B→C turn A into C. A swap such as A→B, B→A leaves every former A or B as A.
 */
using ch.AlraBex.Lantaria.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades
{
    public class TypeRenamingUpgrade : XmlUpgradeBase
    {
        /// <summary>
        /// Pairs an old type name with its replacement; stored without validation.
        /// </summary>
        public class TypeRenameInfo
        {
            public string InitialTypeName { get; }
            public string NewTypeName { get; }

            public TypeRenameInfo([NotNull] string initialTypeName, [NotNull] string newTypeName)
            {
                this.InitialTypeName = initialTypeName;
                this.NewTypeName = newTypeName;
            }
        }

        /// <summary>
        /// Re-enumerated on every Execute call.
        /// </summary>
        private readonly IEnumerable<TypeRenameInfo> _typesToChange;

        public TypeRenamingUpgrade(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, List<Tuple<PackageIdentifier, Version>> preRequisite, IEnumerable<TypeRenameInfo> typesToChange) : base(packageIdentifier, fromVersion, toVersion, preRequisite)
        {
            _typesToChange = typesToChange;
        }

        public TypeRenamingUpgrade(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, IEnumerable<TypeRenameInfo> typesToChange): base(packageIdentifier, fromVersion, toVersion)
        {
            _typesToChange = typesToChange;
        }



        public override XDocument Execute(XDocument source)
        {
            foreach (var typeToChange in _typesToChange)
            {
                // Type is handled before ValueType, but the two passes touch different attributes,
                // so their order does not affect the result.
                ChangeType(source, "Type", typeToChange.InitialTypeName, typeToChange.NewTypeName);
                ChangeType(source, "ValueType", typeToChange.InitialTypeName, typeToChange.NewTypeName);
            }


            return source;
        }

        /// <summary>
        /// Only attribute values change, not the tree, so enumerating the lazy Descendants query
        /// while editing it is allowed.
        /// </summary>
        private void ChangeType(XDocument source, string typeAttributeName, string typeToRename, string newTypeName)
        {
            var elements = source.Descendants()
                                 .Where(o => o.Attribute(typeAttributeName)?.Value == typeToRename);
            foreach (var element in elements)
            {
                var typeAttribute = element.Attribute(typeAttributeName);
                // With a null typeToRename, elements lacking the attribute also pass the filter,
                // because null equals null; this check skips those elements.
                if (typeAttribute != null)
                {
                    typeAttribute.Value = newTypeName;
                }
            }
        }
    }
}

/*
 * Base for validators, plus shared reflection helpers. GetScope walks a dot-separated property
 * path from a node to another configuration node. FindNodesInScope collects a node and its
 * descendants whose type matches. GetPropertyValue follows a dotted path through plain objects,
 * and MatchTypes compares types, including generic arguments.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The base class for all the validators
    /// </summary>
    /// <seealso cref="ValidationResult"/>
    public abstract class Validator
    {
        /// <summary>
        /// Dot-separated identifiers, each beginning with a letter: "Parent.Rack" matches, while
        /// "1a" and "a..b" don't.
        /// </summary>
        private const string PROPERTY_REGEX = "^[a-zA-Z][a-zA-Z0-9]*(\\.[a-zA-Z][a-zA-Z0-9]*)*$";

        /// <summary>
        /// Check whether a node is valid or not
        /// </summary>
        /// <param name="configurationNode">The node to check</param>
        /// <returns>true if valid, false else</returns>
        public abstract bool IsValid(IConfigurationNode configurationNode, PropertyInfo property);

        /// <summary>
        /// Null, empty or "." gives the node itself. Otherwise the path is resolved one segment at
        /// a time, and each segment must yield an IConfigurationNode.
        /// </summary>
        protected IConfigurationNode GetScope(IConfigurationNode node, string property)
        {
            if (string.IsNullOrEmpty(property) || property == ".")
            {
                return node;
            }

            if (!Regex.IsMatch(property, Validator.PROPERTY_REGEX))
            {
                throw new ArgumentException("Scope has to be a path to a ConfigurationNode or a full class name (namespace.classname)");
            }

            var properties = property.Split('.');

            PropertyInfo prop;
            try
            {
                // Searches public and non-public instance properties of the runtime type.
                prop = node.GetType().GetProperty(properties[0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            }
            catch (AmbiguousMatchException)
            {
                // When the name is ambiguous across the hierarchy, the lookup is retried on
                // members declared by the runtime type only.
                prop = node.GetType().GetProperty(properties[0], BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            }
            if (prop == null)
            {
                // Falls back to the property as declared on IConfigurationNode, and reads it from
                // the node through that interface.
                prop = typeof(IConfigurationNode).GetProperty(properties[0], BindingFlags.Public | BindingFlags.Instance);
            }

            if (prop == null)
            {
                throw new ArgumentException(
                    string.Format("Scope \"{0}\" is not a property of class \"{1}\" and not a member of IConfigurationNode", properties[0], node.GetType().Name));
            }

            var propObject = prop.GetValue(node, null);
            // A null value fails this test as well.
            if (!(propObject is IConfigurationNode))
            {
                throw new ArgumentException(
                    string.Format("Scope \"{0}\" of class \"{1}\" is not a valid reference to a ConfigurationNode or IConfigurationNode", properties[0], node.GetType().Name, typeof(IConfigurationNode).Name)
                    );
            }

            // "A.B.C" reads A from the node, then resolves "B.C" starting from A.
            if (properties.Length > 1)
            {
                StringBuilder sb = new StringBuilder(properties[1]);
                for (int i = 2; i < properties.Length; i++)
                {
                    sb.Append('.');
                    sb.Append(properties[i]);
                }

                return GetScope(propObject as IConfigurationNode, sb.ToString());
            }

            return propObject as IConfigurationNode;
        }

        /// <summary>
        /// Depth-first walk that adds the scope when its runtime type is assignable to type and not
        /// yet listed. With recurse true it visits the whole subtree.
        /// </summary>
        protected virtual void FindNodesInScope(IConfigurationNode scope, Type type, List<IConfigurationNode> nodes, bool recurse)
        {
            if (type.IsAssignableFrom(scope.GetType()) && !nodes.Contains(scope))
            {
                nodes.Add(scope);
            }

            if (recurse)
            {
                foreach (IConfigurationNode node in scope.GetChildren())
                {
                    this.FindNodesInScope(node, type, nodes, true);
                }
            }
        }

        /// <summary>
        /// If the datatype of a configuration node is a complex type like an other class (like beeing a part
        /// of a composition), then this method collects each needed property and builds the whole string
        /// </summary>
        /// <param name="propertyName">datatype as string, e.g. User.Name</param>
        /// <param name="obj">main object e.g. a custom new added user object</param>
        /// <returns>the property value</returns>
        protected static object GetPropertyValue(string propertyName, object obj)
        {
            // Follows a dotted path: "User.Name" reads User from obj, then Name from that value.
            if (!Regex.IsMatch(propertyName, Validator.PROPERTY_REGEX))
            {
                throw new ArgumentException("PropertyName has not the form \"Value[.Value.Value...]\"");
            }

            var props = propertyName.Split('.');

            var value = obj.GetType().GetProperty(props[0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj, null);

            // A null at any step ends the walk with null.
            if (value == null)
            {
                return null;
            }

            // Rebuilds the remaining segments so the next recursion starts from the value just
            // read.
            var compositionValue = new StringBuilder();
            for (int i = 1; i < props.Length; i++)
            {
                if (i > 1)
                {
                    compositionValue.Append(".");
                }

                compositionValue.Append(props[i]);
            }

            if (compositionValue.Length > 0)
            {
                return GetPropertyValue(compositionValue.ToString(), value);
            }

            return value;
        }

        /// <summary>
        /// When either type isn't generic, it is a plain IsAssignableFrom test. For two generic
        /// types, such as List&lt;string&gt; against IEnumerable&lt;object&gt;, the expected
        /// definition is rebuilt with the object's arguments (IEnumerable&lt;string&gt;). The
        /// object type must be assignable to that result, and each expected argument must be
        /// assignable from the matching object argument; here object from string gives true.
        /// </summary>
        protected static bool MatchTypes(Type objectType, Type expectedType)
        {
            if (objectType.IsGenericType && expectedType.IsGenericType)
            {
                Type genericInterfaceType;
                try
                {
                    genericInterfaceType = expectedType.GetGenericTypeDefinition().MakeGenericType(objectType.GetGenericArguments());
                }
                catch (ArgumentException)
                {
                    // MakeGenericType throws ArgumentException when the arguments don't fit the
                    // definition's parameters or constraints.
                    return false;
                }
                if (genericInterfaceType.IsAssignableFrom(objectType))
                {
                    var genericArgs = expectedType.GetGenericArguments();
                    var objectGenericArgs = objectType.GetGenericArguments();
                    // Differing argument counts fall through to false.
                    if (genericArgs.Length == objectGenericArgs.Length)
                    {
                        for (int i = 0; i < genericArgs.Length; i++)
                        {
                            if (!genericArgs[i].IsAssignableFrom(objectGenericArgs[i]))
                            {
                                return false;
                            }
                        }

                        return true;
                    }
                }
            }
            else
            {
                return expectedType.IsAssignableFrom(objectType);
            }

            return false;
        }
    }
}

/*
 * Walks a configuration tree depth-first and hands each visited node to the shared rule registry,
 * collecting all results into one collection. Each public call creates one fresh ValidationContext
 * and shares it across every node of that walk. Cached data therefore lives exactly as long as a
 * single validation run.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using IConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework
{
    public class ConfigurationValidator
    {
        /// <summary>
        /// There is a single shared instance, because the constructor is private.
        /// </summary>
        public static ConfigurationValidator Instance { get; } = new ConfigurationValidator();

        private ConfigurationValidator()
        { }

        public ValidationResultCollection Validate(IConfigurationValidable nodeToValidate)
        {
            var context = new ValidationContext();
            var result = new ValidationResultCollection();
            Validate(nodeToValidate, result, context);
            return result;
        }

        /// <summary>
        /// A node is validated before its children. An inactive node stops the walk, so its whole
        /// subtree is skipped even if some descendants are active.
        /// </summary>
        private void Validate(IConfigurationValidable nodeToValidate, ValidationResultCollection results, ValidationContext validationContext)
        {
            if (nodeToValidate.IsActive)
            {
                ValidateNode(nodeToValidate, results, validationContext);

                foreach (var childNodeToValidate in nodeToValidate.GetChildren())
                {
                    IPoint childAsIPoint = childNodeToValidate as IPoint;
                    // Skips a child that is an IPoint whose AssociatedMachineryNode equals the
                    // current node; every other child, including non-IPoint children, is recursed
                    // into.
                    if (childAsIPoint == null || !Equals(childAsIPoint.AssociatedMachineryNode, nodeToValidate))
                    {
                        Validate(childNodeToValidate, results, validationContext);
                    }
                }
            }
        }

        private void ValidateNode(IConfigurationValidable nodeToValidate, ValidationResultCollection results, ValidationContext validationContext)
        {
            ConfigurationValidationRegistry.Instance.Validate(nodeToValidate, results, validationContext);
        }

    }
}

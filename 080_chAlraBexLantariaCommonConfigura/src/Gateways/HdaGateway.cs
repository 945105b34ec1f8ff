/*
 * Gateway node configured with an input directory and two flags for removing HDA files. It
 * persists these settings, copies them when a node is cloned, and validates that the directory is
 * non-empty, is a valid folder and differs from that of every other HdaGateway in the same
 * GatewayGroup. Instances built with the parameterless constructor get default settings, while the
 * id constructor used by the persistence factory leaves them unset. It contributes no entities and
 * has no child nodes.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.Gateways
{
    [LocalizedDisplayName(typeof(Base), nameof(Base.HdaGateway_Name))]
    public sealed class HdaGateway : Gateway
    {
        #region
        /// <summary>
        /// The factory id =&gt; new HdaGateway(id) goes through the id constructor, so loading
        /// skips Initialize and its defaults never overwrite the persisted values. The parent
        /// definition adds the Gateway and ConfigurationNode properties.
        /// </summary>
        public static readonly PersistedElementDefinition<HdaGateway> PersistanceDefinition = new PersistedElementDefinition<HdaGateway>(new IPropertyDefinition<HdaGateway>[]
        {
            new ObjectDefinition<HdaGateway, string>(nameof(InputDirectory), hdaGateway => hdaGateway.InputDirectory, (hdaGateway, value) => hdaGateway.InputDirectory = value,
                true),

            new ObjectDefinition<HdaGateway, bool>(nameof(RemoveSourceHda), hdaGateway => hdaGateway.RemoveSourceHda, (hdaGateway, value) => hdaGateway.RemoveSourceHda = value,
                true),

            new ObjectDefinition<HdaGateway, bool>(nameof(RemoveInvalidHda), hdaGateway => hdaGateway.RemoveInvalidHda, (hdaGateway, value) => hdaGateway.RemoveInvalidHda = value,
                true)
        }, id => new HdaGateway(id), Gateway.PersistanceDefinition);
        #endregion

        #region ConfigurationNode implementation

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.HdaGateway;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region Gateway implementation

        public override Uri Image => new Uri(@"pack://application:,,/Lantaria.Client.Infrastructure;component/Images/ElementImages/File.png");

        [LocalizedDisplayName(typeof(Base), nameof(Base.HdaInputDirectory))]
        public string InputDirectory { get => GetValue<string>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Base), nameof(Base.RemoveHdaFilesAfterProcessing))]
        public bool RemoveSourceHda { get => GetValue<bool>(); set => SetValue(value); }

        [LocalizedDisplayName(typeof(Base), nameof(Base.RemoveInvalidHdaFiles))]
        public bool RemoveInvalidHda { get => GetValue<bool>(); set => SetValue(value); }
        #endregion

        #region Ctor

        public HdaGateway()
        {
            // Sets defaults only on nodes created fresh. This also turns on LogAllData, which is
            // inherited from Gateway.
            Initialize();
        }

        internal HdaGateway(Guid id) : base(id)
        {
        }

        #endregion

        #region Abstract methods of Gateway
        /// <summary>
        /// Adds nothing, so the generic GetEntities on Gateway returns an empty dictionary for this
        /// gateway.
        /// </summary>
        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
        }

        #endregion

        #region Overridden Methods
        public override string GetDefaultName()
        {
            return Base.HdaGateway_Name;
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base properties are copied first. The three HDA settings are copied only when the
            // source is itself an HdaGateway; otherwise the cast yields null and only the base
            // copy applies.
            base.CopyFrom(sourceNode, cloneManager);

            var sourceNodeSpecific = sourceNode as HdaGateway;

            if (sourceNodeSpecific != null)
            {
                InputDirectory = sourceNodeSpecific.InputDirectory;
                RemoveSourceHda = sourceNodeSpecific.RemoveSourceHda;
                RemoveInvalidHda = sourceNodeSpecific.RemoveInvalidHda;
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            // A disabled gateway reports nothing, yet its directory still counts in the uniqueness
            // check of the other gateways in the group, because that loop does not filter on
            // IsDisabled.
            if (IsDisabled)
            {
                return;
            }

            ConfigurationValidable.ValidateProperty(this, a => a.InputDirectory, ValidationResultLevel.ActivationError,
                LantariaValidationResultMessageProvider.InputDirectoryIsEmpty,
                CategoryAttribute.Global, new StringWithLitteralValidator<HdaGateway>(string.Empty, ComparisonOperator.NotEqual, false), results);

            ConfigurationValidable.ValidateProperty(this, a => a.InputDirectory, ValidationResultLevel.ActivationError,
                LantariaValidationResultMessageProvider.InputDirectoryPathIsInvalid,
                CategoryAttribute.Global, new FolderValidator<HdaGateway>(), results);

            // Visits every other HdaGateway in the group, excluding this node by Id, and checks
            // that this directory is not equal to that gateway's. For example, if gateways A and B
            // share one path, each reports the conflict when it is validated, while a third
            // gateway with a different path reports none.
            foreach (var hdaGateway in GatewayGroup.Gateways.OfType<HdaGateway>().Where(g => !g.Id.Equals(Id)))
            {
                ConfigurationValidable.ValidateProperty(this, a => a.InputDirectory, ValidationResultLevel.ActivationError,
                    LantariaValidationResultMessageProvider.InputDirectoryPathIsNonUnique,
                    CategoryAttribute.Global, new StringWithLitteralValidator<HdaGateway>(hdaGateway.InputDirectory, ComparisonOperator.NotEqual, false), results);
            }

            // The base checks run after the HDA-specific ones. The disabled test inside
            // Gateway.ValidateNode always passes at this point, because disabled nodes have
            // already returned.
            base.ValidateNode(results);
        }

        #endregion

        private void Initialize()
        {
            // Built from string pieces joined with Path.DirectorySeparatorChar, ending in a
            // separator.
            InputDirectory = @"C:\" + Path.DirectorySeparatorChar + @"Lantaria" + Path.DirectorySeparatorChar + @"HdaQueue" + Path.DirectorySeparatorChar;
            RemoveSourceHda = true;
            RemoveInvalidHda = true;
            LogAllData = true;
        }
    }
}

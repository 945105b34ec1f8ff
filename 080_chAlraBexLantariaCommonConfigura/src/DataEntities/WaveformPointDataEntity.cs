/*
 * Models one point of a waveform data entity as a configuration node that holds almost no state of
 * its own. Nearly every property and method forwards to ParentWaveformDataEntity, so the point
 * always reports the parent's current name, revision, alarms, rectifiers, display range, links and
 * severity scheme. Its identifier combines the parent's Id and Revision with a fixed SubId, which
 * keeps it distinct from the parent while following the parent's changes. Values owned by the
 * parent cannot be changed through the point: the Id and PreferredRectifier setters throw,
 * IsDisabled assignments are ignored, and only Name is written through to the parent. Persistence
 * stores just the parent reference, and the point reports no children and no sub-entities.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    /// <summary>
    /// Timing information contained in a <see cref="IWaveformDataEntity"/>. It represents a revolution element.
    /// </summary>
    public class WaveformPointDataEntity : ConfigurationNode, IWaveformPointDataEntity
    {
        #region Private fields

        /// <summary>
        /// Rebuilt from Id, SubId and Revision on every access, so later changes to the parent's
        /// Id or Revision are reflected in Identifier.
        /// </summary>
        private LantariaDataEntityIdentifier _identifier;

        #endregion Private fields

        #region IWaveformDataEntity members

        /// <inheritdoc/>
        public IDataEntity ParentEntity => ParentWaveformDataEntity;

        /// <inheritdoc/>
        public IWaveformDataEntity ParentWaveformDataEntity { get; set; }

        #endregion IWaveformDataEntity members

        #region IConfigurationNode

        /// <inheritdoc cref="IConfigurationNode"/>
        public override Guid Id
        {
            // The point shares the parent's Id, and only SubId tells the two apart in Identifier.
            // Reading this, like most members here, requires ParentWaveformDataEntity to be set;
            // otherwise a NullReferenceException is thrown.
            get => ParentWaveformDataEntity.Id;
            // Identity is derived entirely from the parent, so any assignment is rejected instead
            // of being silently lost.
            set => throw new NotSupportedException();
        }

        /// <inheritdoc cref="IConfigurationNode"/>
        public override int Revision => ParentWaveformDataEntity.Revision;

        /// <inheritdoc cref="IConfigurationNode"/>
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.WaveformPointDataEntity;

        #endregion IConfigurationNode

        #region ConfigurationNode members

        /// <inheritdoc/>
        public Guid SubId => DataEntitySubIdProvider.WaveformPointDataEntity;

        /// <inheritdoc/>
        public Unit DefaultUnit => PhysicalQuantity?.DefaultUnit;

        /// <inheritdoc />
        public string EntityName => Name;

        /// <inheritdoc />
        public bool IsEntityActive => IsActive;

        /// <inheritdoc />
        public bool IsLocal => true;

        /// <inheritdoc />
        ILantariaEntityIdentifier ILantariaEntity.Identifier => Identifier;

        /// <inheritdoc />
        public ILantariaDataEntityIdentifier Identifier => _identifier = new LantariaDataEntityIdentifier(Id, SubId, Revision);

        #endregion ConfigurationNode members

        #region ILantariaEntity Serialization members

        /// <inheritdoc cref="ILantariaEntity" />
        public IEnumerable<ILantariaEntity> SourceEntities => Enumerable.Empty<ILantariaEntity>();

        #endregion ILantariaEntity Serialization members

        #region ILantariaEntity members

        /// <inheritdoc cref="ILantariaEntity" />
        public DataType DataType => DataType.WaveformPoint;

        /// <inheritdoc cref="ILantariaEntity" />
        public DataDomain DataDomain => ParentWaveformDataEntity.DataDomain;

        /// <inheritdoc />
        public override string Name
        {
            get => ParentWaveformDataEntity.Name;
            // Writes go straight to the parent, so renaming the point renames the waveform. When
            // there is no parent yet, as right after the parameterless constructor, the value is
            // dropped.
            set
            {
                if (ParentWaveformDataEntity != null)
                {
                    ParentWaveformDataEntity.Name = value;
                }
            }
        }

        /// <inheritdoc cref="ILantariaEntity"/>
        public IPoint Point => ParentWaveformDataEntity.Point;

        /// <inheritdoc/>
        public TimeSpan QuickestUpdateRate => ParentWaveformDataEntity.QuickestUpdateRate;

        /// <inheritdoc/>
        public TimeSpan UpdateRate => ParentWaveformDataEntity.UpdateRate;

        /// <inheritdoc/>
        public bool UseUpdateRate => true;

        #endregion ILantariaEntity Serialization members

        #region IAlarmsOwner members

        /// <inheritdoc/>
        public IEnumerable<IAlarm> Alarms => ParentWaveformDataEntity.Alarms;

        /// <inheritdoc/>
        public ItemCollection<ServerAlarm> ServerAlarms => ParentWaveformDataEntity.ServerAlarms;

        /// <inheritdoc/>
        public PhysicalQuantity PhysicalQuantity => ParentWaveformDataEntity.PhysicalQuantity;

        #endregion IAlarmsOwner members

        #region IDataEntity members

        /// <inheritdoc/>
        public IEnumerable<IDataEntity> SubEntities => Enumerable.Empty<IDataEntity>();

        /// <inheritdoc/>
        public ProcessingBlock ProcessingBlock => ParentWaveformDataEntity.ProcessingBlock;

        /// <inheritdoc/>
        public IScalarDataEntity SpeedReference => ParentWaveformDataEntity.SpeedReference;

        /// <inheritdoc/>
        public DeviceType DeviceType => ParentWaveformDataEntity.DeviceType;

        /// <inheritdoc/>
        public PackageIdentifier Package => ParentWaveformDataEntity.Package;

        /// <inheritdoc/>
        public Rectifier PreferredRectifier
        {
            get => ParentWaveformDataEntity.PreferredRectifier;
            // Throws for every value, including the one already in effect, so no caller can change
            // the rectifier through a point.
            set => throw new NotSupportedException(
                "It is not possible to change the PreferedRectifier of a WaveformPointDataEntity. Change it on the parent collection instead.");
        }

        /// <inheritdoc/>
        public Rectifier MeasuredDataRectifier => ParentWaveformDataEntity.MeasuredDataRectifier;

        /// <inheritdoc/>
        public CheckState CheckState => ParentWaveformDataEntity.CheckState;

        /// <inheritdoc/>
        public override bool IsDisabled
        {
            get => ParentWaveformDataEntity.IsDisabled;
            // Any assigned value is discarded, so the getter keeps reflecting only the parent's
            // disabled state.
            set
            {
                // ignore external sets
            }
        }

        /// <inheritdoc/>
        public PhysicalValue MaxFullDisplayValue => ParentWaveformDataEntity.MaxFullDisplayValue;

        /// <inheritdoc/>
        public PhysicalValue MinFullDisplayValue => ParentWaveformDataEntity.MinFullDisplayValue;

        #endregion IDataEntity members

        /// <inheritdoc/>
        public IEnumerable<IScalarComponent> ScalarComponents => Enumerable.Empty<IScalarComponent>();

        /// <summary>
        /// Unlike most members, metadata is not taken from the parent. Each point gets its own
        /// empty collection when it is constructed.
        /// </summary>
        public IMetaDataCollection MetaData { get; } = new MetaDataCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformPointDataEntity" /> class.
        /// </summary>
        /// <param name="parentWaveformDataEntity">The parent <see cref="IWaveformDataEntity" />.</param>
        public WaveformPointDataEntity(IWaveformDataEntity parentWaveformDataEntity)
        {
            // Null is rejected here because almost every member dereferences the parent. The
            // parameterless constructor leaves the parent unset, and PersistanceDefinition fills
            // it when the point is loaded.
            ParentWaveformDataEntity = parentWaveformDataEntity ?? throw new ArgumentNullException(nameof(parentWaveformDataEntity));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformPointDataEntity" /> class.
        /// </summary>
        public WaveformPointDataEntity()
        {
        }

        /// <summary>
        /// Determines whether this instance is synchronized with the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the subject is synchronized with the specified other; otherwise, <c>false</c>.</returns>
        public bool IsSynchronizedWith(IDataEntity other)
        {
            // The reference check covers the case where other is the parent itself. Otherwise the
            // parent decides, so a point is synchronized with whatever its waveform is
            // synchronized with.
            return ReferenceEquals(other, ParentWaveformDataEntity) ||
                   ParentWaveformDataEntity.IsSynchronizedWith(other);
        }

        /// <inheritdoc/>
        public IEnumerable<T> GetLinkedDataEntities<T>(DataEntityLink link) where T : class, IDataEntity
        {
            // An accept-all filter makes this overload return every linked entity of type T that
            // the parent returns for the given link.
            return GetLinkedDataEntities<T>(link, item => true);
        }

        /// <inheritdoc/>
        public IEnumerable<T> GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter) where T : class, IDataEntity
        {
            // Links belong to the waveform, so the lookup and filtering are done entirely by the
            // parent.
            return ParentWaveformDataEntity.GetLinkedDataEntities<T>(link, filter);
        }

        /// <inheritdoc/>
        public T GetSubDataEntity<T>(Guid subId) where T : class, IDataEntity
        {
            // Returns null for any subId, matching the empty SubEntities: a point has no
            // sub-entities to look up.
            return null;
        }

        /// <inheritdoc/>
        public Color GetSeverityColor(SeverityLevel level)
        {
            // Severity colors come from the parent, so the point displays alarms with the
            // waveform's scheme.
            return ParentWaveformDataEntity.GetSeverityColor(level);
        }

        /// <inheritdoc/>
        public string GetSeverityName(SeverityLevel severityLevel, bool appendValue)
        {
            // Severity names, with or without the appended value, are also taken from the parent.
            return ParentWaveformDataEntity.GetSeverityName(severityLevel, appendValue);
        }

        /// <summary>
        /// Gets the speed reference.
        /// </summary>
        protected IScalarDataEntity GetSpeedReference()
        {
            // Returns the same value as the public SpeedReference property, exposed here for
            // derived classes.
            return ParentWaveformDataEntity.SpeedReference;
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // no children
        }

        /// <inheritdoc />
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // Returns the waveform's own parent rather than the waveform. As a result, in any
            // ConfigurationView the point sits beside its waveform instead of beneath it.
            return ParentWaveformDataEntity.GetParent(view);
        }

        #region Persistance

        /// <summary>
        /// Defines the Persitance properties of this class.
        /// </summary>
        public static readonly PersistedElementDefinition<WaveformPointDataEntity> PersistanceDefinition =
            new(nameof(WaveformPointDataEntity),
                new ObjectDefinition<WaveformPointDataEntity, IWaveformDataEntity>(
                    nameof(ParentWaveformDataEntity),
                    entity => entity.ParentWaveformDataEntity,
                    (entity, b) => entity.ParentWaveformDataEntity = b,
                    true),
                () => new WaveformPointDataEntity(),
                ConfigurationNode.PersistanceDefinition,
                nameof(IsLocal), nameof(PreferredRectifier));

        /// <inheritdoc/>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Persistance
    }
}

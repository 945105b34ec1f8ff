/*
 * Defines an abstract configuration node whose parent is a DmsXtranShaftRelativeProcessingBlock,
 * which it reads through the Parent-dependent ProcessingBlock property. It passes that block's
 * input channel, physical quantity and measurement range on to subclasses. The name is fixed and
 * the description is always empty, and the setters for both ignore writes. A static persistence
 * definition with no properties of its own is chained to ConfigurationNode's definition.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Persistance.Definitions;

#endregion

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// 条件信号轨迹路径服务类
    /// </summary>
    public abstract class DmsXtranShaftRelativeProcessingBlockPath : ConfigurationNode
    {
        #region Static Fields

        /// <summary>
        /// 条件信号轨迹路径存储信息定义
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranShaftRelativeProcessingBlockPath>
            PersistanceDefinition;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// 默认的构造服务
        /// </summary>
        protected DmsXtranShaftRelativeProcessingBlockPath()
        {
        }

        /// <summary>
        /// 带标识的构造服务
        /// </summary>
        /// <param name="id">标识</param>
        protected DmsXtranShaftRelativeProcessingBlockPath(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Registers the persistence definition with an empty property array, so all persisted
        /// fields come from the ConfigurationNode definition passed as the base.
        /// </summary>
        static DmsXtranShaftRelativeProcessingBlockPath()
        {
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranShaftRelativeProcessingBlockPath>(
                "DmsXtranShaftRelativeProcessingBlockPath"
                , new IPropertyDefinition<DmsXtranShaftRelativeProcessingBlockPath>[]
                    {},
                ConfigurationNode.PersistanceDefinition,
                null);
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// 检查节点是否属于指定的设备
        /// </summary>
        /// <param name="devices">关联的设备数组定义</param>
        /// <returns>属于返回 true，否则返回 false</returns>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The node counts as involved only when DmsGlobalProvider.DeviceType is among the
            // arguments. A call with no arguments gives an empty array and returns false, and an
            // explicit null array makes the List constructor throw ArgumentNullException.
            return new List<DeviceType>(devices).Contains(DmsGlobalProvider.DeviceType);
        }

        #endregion

        #region Methods

        /// <summary>
        /// 获取所有的父亲节点
        /// </summary>
        /// <param name="parents">父节点列表</param>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // With no processing block set, nothing is added, so the caller's list is left
            // unchanged.
            if (ProcessingBlock != null)
            {
                parents.Add(ProcessingBlock);
            }
        }

        #endregion

        /// <summary>
        /// 获取关联的预处理单元通道信息
        /// </summary>
        [DependsOnProperty("Parent")]
        public DmsXtranShaftRelativeProcessingBlock ProcessingBlock
        {
            get
            {
                return GetValue<DmsXtranShaftRelativeProcessingBlock>();
            }
        }

        protected IPoint Point
        {
            get
            {
                return ProcessingBlock
                    .DoIfNotNull(pb => pb.InputChannel, null);
            }
        }

        protected PhysicalQuantity PhysicalQuantity
        {
            get
            {
                // Is null when either the processing block or its input channel is missing. The
                // two range defaults below follow the same rule.
                return ProcessingBlock?.InputChannel?.PhysicalQuantity;
            }
        }

        protected PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                // Subclasses use the input channel's measurement range as the default full-scale
                // display bounds, with the maximum here and the minimum below.
                return ProcessingBlock?.InputChannel?.MaxMeasurementRangeValue;
            }
        }

        protected PhysicalValue DefaultMinFullDisplayValue
        {
            get
            {
                return ProcessingBlock?.InputChannel?.MinMeasurementRangeValue;
            }
        }

        #region Explicit Interface Properties

        public override string Name
        {
            // 轨迹名称不需要用户重命名
            get
            {
                // Always returns the node type's name, so each path of one type shows the same
                // label, and the empty setter discards any rename.
                return NodeType.Name;
            }

            set
            {
            }
        }

        /// <summary>
        /// 获取定义
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                // Returns the single static definition shared by all subclasses.
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// 设置或获取节点备注信息
        /// </summary>
        public override string Description
        {
            get
            {
                // Always empty, and the setter below drops assigned text, so descriptions are
                // never kept.
                return string.Empty;
            }

            set
            {
            }
        }

        /// <summary>
        /// 获取指定配置视图下的父节点
        /// </summary>
        /// <param name="view">配置视图</param>
        /// <returns>父节点</returns>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // The view argument is ignored, so every configuration view sees the processing block
            // as the parent, or null when none is set.
            return ProcessingBlock;
        }

        #endregion
    }
}

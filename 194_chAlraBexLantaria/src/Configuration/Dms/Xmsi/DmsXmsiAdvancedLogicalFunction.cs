/*
 * Defines the XMSI logical function variant that takes only basic XMSI logical functions on the
 * same module as inputs. It is limited to function ids 8 to 11 and to at most eight active inputs.
 * It registers a persistence definition chained to the shared XMSI base definition and reports the
 * advanced function type with a resource-based type name. It never reports itself as used on the
 * real-time network. Validation first runs the inherited checks, which include id uniqueness among
 * the module's active functions, and then adds the id-set and active-input limits.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class DmsXmsiAdvancedLogicalFunction : DmsXmsiLogicalFunction
    {
        #region Statics

        /// <summary>
        /// The factory rebuilds an instance from its persisted Guid, and
        /// DmsXmsiLogicalFunction.PersistanceDefinition is passed as the parent definition.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiAdvancedLogicalFunction> PersistanceDefinition =
            new PersistedElementDefinition<DmsXmsiAdvancedLogicalFunction>(
                "XmsiAdvancedLogicalFunction", id => new DmsXmsiAdvancedLogicalFunction(id), DmsXmsiLogicalFunction.PersistanceDefinition);
        /// <summary>
        /// These are the valid FunctionId values checked in ValidateNode, and they do not overlap
        /// the basic set 0 to 7.
        /// </summary>
        public static readonly int[] FunctionIds = new int[] { 8, 9, 10, 11 };

        #endregion

        #region Node

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return DmsConfigurationNodeTypeProvider.DmsXmsiAdvancedLogicalFunction;
            }
        }

        #endregion

        #region DmsLogicalFunction overrides

        public override LogicalFunctionType LogicalFunctionType
        {
            get { return LogicalFunctionType.AdvancedLogicalFunctions; }
        }

        public override string TypeName
        {
            get { return Properties.Resources.DmsAdvancedLogicalFunction_TypeName; }
        }

        #endregion

        #region Construction

        public DmsXmsiAdvancedLogicalFunction()
        {
        }

        public DmsXmsiAdvancedLogicalFunction(Guid id)
            : base(id)
        {
        }

        #endregion

        #region DmsXmsiLogicalFunction overrides

        /// <summary>
        /// The null-conditional yields false for null or for any entity that is not a
        /// DmsLogicalFunctionBooleanEntity, before Module is compared. For example, an advanced
        /// function offered as input fails the type test, so advanced functions cannot feed each
        /// other.
        /// </summary>
        public override bool IsSupportedForInput(IBooleanEntity booleanEntity)
        {
            var logicalFunctionBooleanSource = booleanEntity as DmsLogicalFunctionBooleanEntity;
            return ((logicalFunctionBooleanSource?.ConfigurationNode is DmsXmsiBasicLogicalFunction) && Equals(Module, logicalFunctionBooleanSource.LogicalFunction.Module));
        }

        #endregion

        #region IPersistable implementation

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region IXmsiLogicalFunction implementation

        /// <summary>
        /// Returns false for every alarm, whereas the basic variant scans its inputs for references
        /// to the alarm.
        /// </summary>
        public override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            return false;
        }

        #endregion

        #region Validation

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // FunctionId must be one of FunctionIds; for example, an id of 7 produces an
            // activation error.
            this.ValidateProperty<DmsXmsiAdvancedLogicalFunction, int>(f => f.FunctionId,
                ValidationResultLevel.ActivationError, new EnumerationValidator<DmsXmsiAdvancedLogicalFunction, int>(FunctionIds), results);

            // Only inputs whose boolean entity IsActive are counted. Nine active inputs fail the
            // check, while extra inactive inputs are ignored.
            this.ValidateProperty<DmsLogicalFunction, IEnumerable<IBooleanEntity>>(f => f.Inputs.Select(i => i.BooleanEntity),
                ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.XmsiLogicalFunctionActiveMaxInputsCount,
                new CountValidator<DmsLogicalFunction, IBooleanEntity>(
                    ComparisonOperator.LessOrEqual, 8, i => i.IsActive),
                results);
        }

        #endregion
    }
}

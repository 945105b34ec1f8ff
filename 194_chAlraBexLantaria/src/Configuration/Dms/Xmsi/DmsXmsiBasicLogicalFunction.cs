/*
 * Defines the XMSI logical function variant that accepts alarms, alarm validity flags, DSI,
 * operating-mode, XTRAN sensor-ok entities and logical functions from non-XMSI modules as inputs.
 * Its function ids are 0 to 7, and it allows up to 80 active inputs. IsUsedOnRealTimeNetwork walks
 * the inputs looking for a reference to a given alarm. The persistence definition is built in the
 * static constructor and chained to the XMSI base definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public class DmsXmsiBasicLogicalFunction : DmsXmsiLogicalFunction
    {
        #region Statics

        public static readonly PersistedElementDefinition<DmsXmsiBasicLogicalFunction> PersistanceDefinition;
		/// <summary>
		/// These are the valid FunctionId values for basic functions, enforced by the
		/// EnumerationValidator in ValidateNode.
		/// </summary>
		public static readonly int[] FunctionIds = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };

        /// <summary>
        /// The static constructor runs before any instance is created or any static member is read,
        /// so PersistanceDefinition is already set when ElementDefinition returns it.
        /// </summary>
        static DmsXmsiBasicLogicalFunction()
        {
            PersistanceDefinition = new PersistedElementDefinition<DmsXmsiBasicLogicalFunction>(
                "XmsiBasicLogicalFunction", id => new DmsXmsiBasicLogicalFunction(id), DmsXmsiLogicalFunction.PersistanceDefinition);
        }

        #endregion

        #region Node

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return DmsConfigurationNodeTypeProvider.DmsXmsiBasicLogicalFunction;
            }
        }

        #endregion

        #region IPersistable implementation

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region IDmsLogicalFunction implementation

        public override LogicalFunctionType LogicalFunctionType
        {
            get { return LogicalFunctionType.BasicLogicalFunctions; }
        }

        public override string TypeName
        {
            get { return Properties.Resources.DmsBasicLogicalFunction_TypeName; }
        }

        #endregion

        #region Construction

        public DmsXmsiBasicLogicalFunction()
        {
        }

        public DmsXmsiBasicLogicalFunction(Guid id)
            : base(id)
        {
        }

        #endregion

        #region DmsXmsiLogicalFunction overrides

        public override bool IsSupportedForInput(IBooleanEntity booleanEntity)
        {
            // Logical functions of XMSI modules are rejected here. The advanced variant is the one
            // that accepts basic XMSI functions as inputs.
            return ((booleanEntity is DmsAlarmBooleanEntity) ||
                (booleanEntity is AlarmValidityFlagBooleanEntity) ||
                (booleanEntity is DsiBooleanEntity) ||
                (booleanEntity is OperatingModeBooleanEntity) ||
                (booleanEntity is DmsLogicalFunctionBooleanEntity logicalFunctionBooleanEntity && !(logicalFunctionBooleanEntity.LogicalFunction.Module is DmsXmsiModule)) ||
                (booleanEntity is DmsXtranSensorOkCheckBooleanEntity));
        }

        public override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            // Returns on the first matching input, so input order does not change the result, and
            // an empty input list gives false.
            foreach (var booleanEntity in Inputs.Select(i => i.BooleanEntity))
            {
                if (booleanEntity is DmsAlarmBooleanEntity dmsAlarmBooleanEntity)
                {
                    // Alarm inputs are matched by ScalarComponent rather than by alarm identity,
                    // so any alarm sharing the scalar component counts as a match.
                    if (Equals(dmsAlarmBooleanEntity.ScalarComponent, alarm.ScalarComponent))
                    {
                        return true;
                    }

                    continue;
                }

                // Validity-flag inputs are matched against the alarm object itself, not its scalar
                // component.
                if (booleanEntity is AlarmValidityFlagBooleanEntity alarmValidityFlagBooleanEntity &&
                    Equals(alarmValidityFlagBooleanEntity.Alarm, alarm))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Validation

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            this.ValidateProperty<DmsXmsiBasicLogicalFunction, int>(f => f.FunctionId,
                ValidationResultLevel.ActivationError, new EnumerationValidator<DmsXmsiBasicLogicalFunction, int>(FunctionIds), results);

            // Same active-only count as the advanced variant, but with a limit of 80: an 81st
            // active input triggers the activation error.
            this.ValidateProperty<DmsLogicalFunction, IEnumerable<IBooleanEntity>>(f => f.Inputs.Select(i => i.BooleanEntity),
                ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.XmsiLogicalFunctionActiveMaxInputsCount,
                new CountValidator<DmsLogicalFunction, IBooleanEntity>(
                    ComparisonOperator.LessOrEqual, 80, i => i.IsActive),
                results);
        }

        #endregion
    }
}

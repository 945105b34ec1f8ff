/*
 * Checks that an active fixed-limits alarm drives at least one active relay in its measurement
 * block. IsValid first looks for a direct link, where a relay's input is the alarm boolean entity
 * for one of the alarm's limits. If there is none, it looks for a logical link, where the limit
 * feeds an active logical function (directly or through nested functions) and that function is the
 * input of an active relay. Both routes walk every module of the measurement block reached from
 * the alarm's entity owner, trying each limit level in turn until one matches.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
    public class DmsXtranAlarmAssignedToActiveRelayOutputValidator : Common.Configuration.Validation.Validators.ConfigurationValidatorBase<Dms.Xtran.DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmBase>
    {
        /// <summary>
        /// Result message identifier tied to this validator.
        /// </summary>
        public override Guid DefaultResultMessageId => DmsValidationResultMessageProvider.AlarmNotAssignedToActiveRelayOutput;

        /// <summary>
        /// An inactive alarm makes both helper calls return false, so it is always reported
        /// invalid.
        /// </summary>
        public override bool IsValid(DmsXtranFixedLimitsAlarmBase alarmBase,
            Func<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmBase> propertyGetter,
            IConfigurationValidationSession validationSession)
        {
            if (ExecuteForAllAlarmLevels(alarmBase, HasDirectConnectionToRelay))
            {
                return true;
            }

            // The logical route scans every logical function and then every relay, so it runs only
            // after the direct check has failed.
            if (ExecuteForAllAlarmLevels(alarmBase,
                HasLogicalConnectionToRelay))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Returns true at the first limit level that passes, trying DangerPlus, DangerMinus,
        /// AlarmPlus and AlarmMinus in that order; one match is enough, not four. Example: if only
        /// AlarmMinusLimit feeds a relay, the first three calls return false and the fourth returns
        /// true.
        /// </summary>
        private static bool ExecuteForAllAlarmLevels(DmsXtranFixedLimitsAlarmBase alarmBase,
            ExecuteForAllAlarmLevelsDelegate validationFunction)
        {
            if (!alarmBase.IsActive)
                return false;

            if (validationFunction(alarmBase.DangerPlusLimit))
            {
                return true;
            }

            if (validationFunction(alarmBase.DangerMinusLimit))
            {
                return true;
            }

            if (validationFunction(alarmBase.AlarmPlusLimit))
            {
                return true;
            }

            if (validationFunction(alarmBase.AlarmMinusLimit))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Signature shared by the two connection checks, which lets ExecuteForAllAlarmLevels apply
        /// either one to each limit.
        /// </summary>
        private delegate bool ExecuteForAllAlarmLevelsDelegate(DmsXtranFixedLimitsAlarmLimit alarmBase);

        private static bool HasDirectConnectionToRelay(DmsXtranFixedLimitsAlarmLimit alarmLimit)
        {
            if (!alarmLimit.Alarm.IsActive)
                return false;

            // Relays of every module in the block are gathered, not only those of the alarm's own
            // module; IsInputOf drops null and inactive relays.
            var relays = alarmLimit.Alarm.Entity.EntityOwner.ProcessingBlock.Module.MeasurementBlock.Modules.SelectMany(m => m.Relays);

            foreach (var relay in relays)
            {
                if (IsInputOf(relay, alarmLimit))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool HasLogicalConnectionToRelay(DmsXtranFixedLimitsAlarmLimit alarmLimit)
        {
            if (!alarmLimit.Alarm.IsActive)
                return false;

            var logicalFunctions = new List<DmsLogicalFunction>();

            // Keeps only active functions whose inputs include this limit, either directly or
            // through nested functions.
            foreach(var logicalFunction in alarmLimit.Alarm.Entity.EntityOwner.ProcessingBlock.Module.MeasurementBlock.Modules.SelectMany(m => m.LogicalFunctions).Where(l=> l.IsActive))
            {
                if (IsInputOf(logicalFunction, alarmLimit)) 
                {
                    logicalFunctions.Add(logicalFunction);
                }
            }

            foreach (var logicalFunction in logicalFunctions)
            {
                // A relay counts when its input's configuration node has the same Id as the
                // logical function. The relay list is rebuilt for each collected function.
                var relays = alarmLimit.Alarm.Entity.EntityOwner.ProcessingBlock.Module.MeasurementBlock.Modules.SelectMany(m => m.Relays).Where(r => r.IsActive);
                foreach (var relay in relays)
                {
                    if (IsInputOf(relay, logicalFunction))
                    {
                        return true;
                    }
                }
            }

            return false;

        }

        private static bool IsInputOf(DmsRelay relay, DmsXtranFixedLimitsAlarmLimit alarmLimit)
        {
            // A match needs both the same alarm Id and the same limit level. A relay driven by
            // another level of the same alarm does not count.
            if (relay != null && relay.IsActive && relay.Input is DmsAlarmBooleanEntity)
            {
                var input = (DmsAlarmBooleanEntity)relay.Input;
                if (input.Alarm.Id.Equals(alarmLimit.Alarm.Id) && input.Limit == alarmLimit.EntityLimitType)
                {
                    return true;
                }
            }

            return false;

        }

        private static bool IsInputOf(DmsLogicalFunction logicalFunction, DmsXtranFixedLimitsAlarmLimit alarmLimit)
        {
            if (!logicalFunction.IsActive)
                return false;

            // Inputs are checked in order. Each one may be an alarm entity, a nested logical
            // function, or some other kind that neither branch handles and that is therefore
            // passed over.
            var inputs = logicalFunction.Inputs.Select(i => i.BooleanEntity);
            foreach (var input in inputs)
            {
                if (input is DmsAlarmBooleanEntity)
                {
                    var dmsAlarmBooleanEntity = (DmsAlarmBooleanEntity)input;
                    if (dmsAlarmBooleanEntity.Alarm.Id.Equals(alarmLimit.Alarm.Id) && dmsAlarmBooleanEntity.Limit == alarmLimit.EntityLimitType)
                    {
                        return true;
                    }
                }

                if (input is DmsLogicalFunctionBooleanEntity)
                {
                    // Returns true at once when the nested function uses the limit; otherwise the
                    // later inputs of this function are still checked.
                    if (IsInputOf(((DmsLogicalFunctionBooleanEntity)input).LogicalFunction, alarmLimit))
                    {
                        return true;
                    }
                }
            }

            return false;

        }

        private static bool IsInputOf(DmsRelay relay, IConfigurationNode configurationNode)
        {
            // A null relay, or a relay with no input, never matches.
            if (relay?.Input == null)
                return false;

            if (!relay.IsActive)
                return false;

            // Nodes are compared by Id, not by reference.
            return relay.Input.ConfigurationNode.Id.Equals(configurationNode.Id);
        }
    }
}

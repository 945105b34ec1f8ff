/*
 * Exposes the editable settings of a HydroFixedLimitAlarm as named graph-node properties, each
 * backed by a getter and a setter lambda over the wrapped alarm. The public constants hold the
 * names those properties are registered under.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.Alarms
{
   public class HydroFixedLimitAlarmGraphNode : ConfigurationNodeGraphNode<HydroFixedLimitAlarm>
   {
      public const string IS_DISABLED = "IsDisabled";
      public const string IS_EVENT_GENERATION_DISABLED = "IsEventGenerationDisabled";
      public const string LIMIT_PHYSICAL_UNIT = "LimitPhysicalUnit";
      public const string ENTITY = "Entity";
      public const string TIME_DELAY = "TimeDelay";
      public const string HYSTERESIS = "Hysteresis";

      public HydroFixedLimitAlarmGraphNode(HydroFixedLimitAlarm configurationObject) : base(configurationObject)
      {
      }

      protected override void RegisterProperties()
      {
         // Base registration runs first, so inherited properties exist before the alarm-specific
         // ones are added.
         base.RegisterProperties();

         RegisterProperty(
            new GenericProperty<HydroFixedLimitAlarm, bool>(this, IS_DISABLED,
               entity => entity.IsDisabled, (HydroFixedLimitAlarm entity, bool newValue) => entity.IsDisabled = newValue));

         // The exposed name LimitPhysicalUnit edits the LimitsUnit member, so the property name
         // differs from the member it reads and writes.
         RegisterProperty(
            new GenericProperty<HydroFixedLimitAlarm, Unit>(this, LIMIT_PHYSICAL_UNIT,
            entity => entity.LimitsUnit,
            (entity, newValue) => entity.LimitsUnit = newValue));

         RegisterProperty(
            new GenericProperty<HydroFixedLimitAlarm, bool>(this, IS_EVENT_GENERATION_DISABLED,
            entity => entity.IsEventGenerationDisabled,
            (entity, newValue) => entity.IsEventGenerationDisabled = newValue));

         // The TimeDelay and Hysteresis values are passed through to the alarm as TimeSpan and
         // float, with no range check done here.
         RegisterProperty(
            new GenericProperty<HydroFixedLimitAlarm, TimeSpan>(this, TIME_DELAY,
            entity => entity.TimeDelay,
            (entity, newValue) => entity.TimeDelay = newValue));

         RegisterProperty(
            new GenericProperty<HydroFixedLimitAlarm, float>(this, HYSTERESIS,
            entity => entity.Hysteresis,
            (entity, newValue) => entity.Hysteresis = newValue));
      }
   }
}

/*
 * Defines one property-holder class per scheduler view, each built on SchedulerViewPropertiesBase
 * or on another holder here: work week and full week extend day, and month extends week. Every
 * class explicitly implements ISchedulerViewPropertiesBase.Changed by forwarding add and remove to
 * the inherited Changed event, so a handler attached through the interface receives the same
 * notifications as one attached directly. Full week starts disabled. The agenda holder adds a day
 * count that must be at least 1.
 */
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.Utils.Serializing;
namespace DevExpress.XtraScheduler.Native {
	#region DayViewProperties
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class DayViewProperties : SchedulerViewPropertiesBase, IDayViewProperties {
		/// <summary>
		/// The explicit accessors only forward to Changed and store no handlers of their own, so
		/// subscribing through the interface or through the class reaches the same event.
		/// </summary>
		event SchedulerControlStateChangedEventHandler ISchedulerViewPropertiesBase.Changed { add { Changed += value; } remove { Changed -= value; } }
	}
	#endregion
	#region WorkWeekViewProperties
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class WorkWeekViewProperties : DayViewProperties, IWorkWeekViewProperties {
		event SchedulerControlStateChangedEventHandler ISchedulerViewPropertiesBase.Changed { add { Changed += value; } remove { Changed -= value; } }
	}
	#endregion
	#region TimelineViewProperties
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class TimelineViewProperties : SchedulerViewPropertiesBase, ITimelineViewProperties {
		event SchedulerControlStateChangedEventHandler ISchedulerViewPropertiesBase.Changed { add { Changed += value; } remove { Changed -= value; } }
	}
	#endregion
	#region WeekViewProperties
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class WeekViewProperties : SchedulerViewPropertiesBase, IWeekViewProperties {
		event SchedulerControlStateChangedEventHandler ISchedulerViewPropertiesBase.Changed { add { Changed += value; } remove { Changed -= value; } }
	}
	#endregion
	#region MonthViewProperties
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class MonthViewProperties : WeekViewProperties, IMonthViewProperties {
		event SchedulerControlStateChangedEventHandler ISchedulerViewPropertiesBase.Changed { add { Changed += value; } remove { Changed -= value; } }
	}
	#endregion
	#region FullWeekViewProperties
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class FullWeekViewProperties : DayViewProperties, IFullWeekViewProperties {
		/// <summary>
		/// Enabled is assigned after the base constructor has run, so it overrides whatever value
		/// the base constructor set.
		/// </summary>
		public FullWeekViewProperties() {
			Enabled = false;
		}
		event SchedulerControlStateChangedEventHandler ISchedulerViewPropertiesBase.Changed { add { Changed += value; } remove { Changed -= value; } }
	}
	#endregion
	#region AgendaViewProperties
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class AgendaViewProperties : SchedulerViewPropertiesBase, IAgendaViewProperties {
		public int DayCount {
			get { return dayCount; }
			set {
				// Values below 1 throw through Exceptions.ThrowArgumentException before any state
				// changes.
				if (value < 1)
					Exceptions.ThrowArgumentException("DayCount", value);
				int oldValue = dayCount;
				if (oldValue == value)
					return;
				this.dayCount = value;
				// A property-level change is raised first, followed by a general Common control
				// change. For example, going from 1 to 3 raises DayCount (1, 3) and then the
				// Common change, while assigning 1 again raises nothing.
				RaisePropertyChanged("DayCount", oldValue, value);
			   RaiseChanged(SchedulerControlChangeType.Common);
			}
		}
		/// <summary>
		/// Starts at 1, the smallest value the setter accepts.
		/// </summary>
		int dayCount = 1;
		event SchedulerControlStateChangedEventHandler ISchedulerViewPropertiesBase.Changed { add { Changed += value; } remove { Changed -= value; } }
	}
	#endregion
}

/*
 * Style types and style containers for the scheduler's agenda view. Each container registers named
 * styles in PopulateStyleInfoList, pairing a name constant with a factory delegate, and its
 * properties fetch the same names through GetStyle and cast the result. GetDefault... methods
 * return a new style filled by CopyFrom from the style CreateStyleByName builds for a related
 * "...Style" lookup name. The CopyFrom overrides in the two header containers copy the inherited
 * state first, then each named style when the source is the same container type. AgendaStylesBase
 * fixes the CSS class prefix and hides two CSS settings from the designer for every container
 * below it.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.Internal;
using DevExpress.Web.ASPxScheduler.Native;
namespace DevExpress.Web.ASPxScheduler {
	#region AgendaDateCellStyle
	/// <summary>
	/// Adds no members to AgendaCellStyle. It is the instance type for all four vertical date
	/// header cells and for the horizontal DateRow entry.
	/// </summary>
	public class AgendaDateCellStyle : AgendaCellStyle {
		public AgendaDateCellStyle() {
		}
	}
	#endregion
	#region AgendaEmptyCellStyle
	/// <summary>
	/// Exposes Height at design time and writes it to the rendered control, with no other state of
	/// its own.
	/// </summary>
	public class AgendaEmptyCellStyle : AgendaCellStyleBase {
		/// <summary>
		/// The override only forwards to the base property. It exists so these attributes make
		/// Height browsable, auto-format enabled and serialized by the designer.
		/// </summary>
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaEmptyCellStyleHeight"), AutoFormatEnable, Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Unit Height { get { return base.Height; } set { base.Height = value; } }
		/// <summary>
		/// The base assignment runs first. Height is then written to the control unconditionally,
		/// so this style's Height wins over anything the base step set, and an empty Unit is
		/// written as well.
		/// </summary>
		public override void AssignToControl(WebControl control, AttributesRange range) {
			base.AssignToControl(control, range);
			control.Height = Height;
		}
		public AgendaEmptyCellStyle() {
		}
	}
	#endregion
	#region AgendaStylesBase
	/// <summary>
	/// Shared root of the agenda style containers. It supplies the CSS class prefix and hides
	/// CssPostfix and CssFilePath from the property grid, from editor completion, from auto format
	/// and from designer serialization.
	/// </summary>
	public class AgendaStylesBase : StylesBase {
		public AgendaStylesBase(ISkinOwner owner) : base(owner) { }
		/// <summary>
		/// Every agenda container inherits "dxsc" as the prefix the base uses for CSS class names.
		/// </summary>
		protected override string GetCssClassNamePrefix() { return "dxsc"; }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), AutoFormatDisable, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string CssPostfix { get { return base.CssPostfix; } set { base.CssPostfix = value; } }
		/// <summary>
		/// Declared without override, so it hides the base member rather than replacing it. Because
		/// it only forwards, both paths reach the same value; the attributes apply only when the
		/// property is seen through this type.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), AutoFormatDisable, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CssFilePath { get { return base.CssFilePath; } set { base.CssFilePath = value; } }
	}
	#endregion
	#region AgendaDateHeaderStylesBase
	/// <summary>
	/// Adds nothing to AgendaStylesBase. It is the common parent of the vertical and horizontal
	/// date header containers.
	/// </summary>
	public class AgendaDateHeaderStylesBase : AgendaStylesBase {
		public AgendaDateHeaderStylesBase(ISkinOwner owner) : base(owner) { }
	}
	#endregion
	/// <summary>
	/// Holds four named styles for the vertical date header, each backed by an AgendaDateCellStyle.
	/// </summary>
	public class AgendaVerticalDateHeaderStyles : AgendaDateHeaderStylesBase {
		/// <summary>
		/// These keys are shared by PopulateStyleInfoList and by the property getters. A name
		/// changed in one place and not the other leaves the getter asking for a style that was
		/// never registered under that name.
		/// </summary>
		public const string DateCellStyleName = "DateCell";
		public const string DayCellStyleName = "DayCell";
		public const string DayOfWeekCellStyleName = "DayOfWeekCell";
		public const string MonthOfYearCellStyleName = "MonthOfYearCell";
		public AgendaVerticalDateHeaderStyles(ISkinOwner owner) : base(owner) { }
		#region Properties
		#region DateCell
		/// <summary>
		/// Content serialization with InnerProperty persistence stores the style's own settings as
		/// nested markup inside the container. The property has no setter, so callers modify the
		/// returned instance in place.
		/// </summary>
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaVerticalDateHeaderStylesDateCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaDateCellStyle DateCell { get { return (AgendaDateCellStyle)GetStyle(DateCellStyleName); } }
		#endregion
		#region DayCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaVerticalDateHeaderStylesDayCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaDateCellStyle DayCell { get { return (AgendaDateCellStyle)GetStyle(DayCellStyleName); } }
		#endregion
		#region DayOfWeekCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaVerticalDateHeaderStylesDayOfWeekCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaDateCellStyle DayOfWeekCell { get { return (AgendaDateCellStyle)GetStyle(DayOfWeekCellStyleName); } }
		#endregion
		#region MonthOfYearCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaVerticalDateHeaderStylesMonthOfYearCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaDateCellStyle MonthOfYearCell { get { return (AgendaDateCellStyle)GetStyle(MonthOfYearCellStyleName); } }
		#endregion
		#endregion
		/// <summary>
		/// The base entries are added before these four. The cast in each property holds only while
		/// the factory under the same name creates an AgendaDateCellStyle.
		/// </summary>
		protected override void PopulateStyleInfoList(List<StyleInfo> list) {
			base.PopulateStyleInfoList(list);
			list.Add(new StyleInfo(DateCellStyleName, new CreateStyleHandler(delegate() { return new AgendaDateCellStyle(); })));
			list.Add(new StyleInfo(DayCellStyleName, new CreateStyleHandler(delegate() { return new AgendaDateCellStyle(); })));
			list.Add(new StyleInfo(DayOfWeekCellStyleName, new CreateStyleHandler(delegate() { return new AgendaDateCellStyle(); })));
			list.Add(new StyleInfo(MonthOfYearCellStyleName, new CreateStyleHandler(delegate() { return new AgendaDateCellStyle(); })));
		}
		#region Styles
		/// <summary>
		/// Each call builds a new AgendaDateCellStyle, so callers can change it without affecting
		/// the DateCell property. The lookup name "DateCellStyle" is DateCellStyleName plus a
		/// "Style" suffix, not the constant itself.
		/// </summary>
		protected internal virtual AgendaDateCellStyle GetDefaultDateCellStyle() {
			AgendaDateCellStyle style = new AgendaDateCellStyle();
			style.CopyFrom(CreateStyleByName("DateCellStyle"));
			return style;
		}
		/// <summary>
		/// Same pattern as the date cell default: "DayCell" plus "Style" is passed to
		/// CreateStyleByName and copied into a new instance.
		/// </summary>
		protected internal virtual AgendaDateCellStyle GetDefaultDayCellStyle() {
			AgendaDateCellStyle style = new AgendaDateCellStyle();
			style.CopyFrom(CreateStyleByName("DayCellStyle"));
			return style;
		}
		/// <summary>
		/// Looks up "DayOfWeekCellStyle" and copies it into a new AgendaDateCellStyle.
		/// </summary>
		protected internal virtual AgendaDateCellStyle GetDefaultDayOfWeekCellStyle() {
			AgendaDateCellStyle style = new AgendaDateCellStyle();
			style.CopyFrom(CreateStyleByName("DayOfWeekCellStyle"));
			return style;
		}
		/// <summary>
		/// Looks up "MonthOfYearCellStyle" and copies it into a new AgendaDateCellStyle.
		/// </summary>
		protected internal virtual AgendaDateCellStyle GetDefaultMonthOfYearCellStyle() {
			AgendaDateCellStyle style = new AgendaDateCellStyle();
			style.CopyFrom(CreateStyleByName("MonthOfYearCellStyle"));
			return style;
		}
		/// <summary>
		/// Inherited state is copied first. The four cell styles are copied only when the source is
		/// also an AgendaVerticalDateHeaderStyles; for any other StylesBase the `as` cast yields
		/// null and only the base part is copied.
		/// </summary>
		public override void CopyFrom(StylesBase source) {
			base.CopyFrom(source);
			AgendaVerticalDateHeaderStyles target = source as AgendaVerticalDateHeaderStyles;
			if (target != null) {
				// Each CopyFrom changes the instance this container already holds instead of
				// swapping references, so code that fetched DateCell earlier sees the new values.
				DateCell.CopyFrom(target.DateCell);
				DayCell.CopyFrom(target.DayCell);
				DayOfWeekCell.CopyFrom(target.DayOfWeekCell);
				MonthOfYearCell.CopyFrom(target.MonthOfYearCell);
			}
		}
		#endregion
	}
	/// <summary>
	/// Holds three named styles for the horizontal date header: one row style and two caption
	/// styles of type EditorCaptionStyle.
	/// </summary>
	public class AgendaHorizontalDateHeaderStyles : AgendaDateHeaderStylesBase {
		public const string DateRowStyleName = "DateRow";
		public const string DayCaptionStyleName = "DayCaption";
		public const string YearCaptionStyleName = "YearCaption";
		public AgendaHorizontalDateHeaderStyles(ISkinOwner owner) : base(owner) { }
		#region Properties
		#region DateRow
		/// <summary>
		/// The getter returns whatever the factory registered under DateRowStyleName produced,
		/// typed as AgendaCellStyleBase.
		/// </summary>
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaHorizontalDateHeaderStylesDateRow"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaCellStyleBase DateRow { get { return (AgendaCellStyleBase)GetStyle(DateRowStyleName); } }
		#endregion
		#region DayCaption
		/// <summary>
		/// The caption getters cast to EditorCaptionStyle, which matches the factories registered
		/// for DayCaptionStyleName and YearCaptionStyleName.
		/// </summary>
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaHorizontalDateHeaderStylesDayCaption"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public EditorCaptionStyle DayCaption { get { return (EditorCaptionStyle)GetStyle(DayCaptionStyleName); } }
		#endregion
		#region YearCaption
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaHorizontalDateHeaderStylesYearCaption"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public EditorCaptionStyle YearCaption { get { return (EditorCaptionStyle)GetStyle(YearCaptionStyleName); } }
		#endregion
		#endregion
		/// <summary>
		/// Base entries come first, then the row and the two captions. DateRow's factory creates an
		/// AgendaDateCellStyle, while the caption factories create EditorCaptionStyle.
		/// </summary>
		protected override void PopulateStyleInfoList(List<StyleInfo> list) {
			base.PopulateStyleInfoList(list);
			list.Add(new StyleInfo(DateRowStyleName, new CreateStyleHandler(delegate() { return new AgendaDateCellStyle(); })));
			list.Add(new StyleInfo(DayCaptionStyleName, new CreateStyleHandler(delegate() { return new EditorCaptionStyle(); })));
			list.Add(new StyleInfo(YearCaptionStyleName, new CreateStyleHandler(delegate() { return new EditorCaptionStyle(); })));
		}
		#region Styles
		/// <summary>
		/// Unlike the DateRow factory, which creates an AgendaDateCellStyle, this builds a plain
		/// AgendaCellStyleBase and fills it from the "DateRowStyle" lookup.
		/// </summary>
		protected internal virtual AgendaCellStyleBase GetDefaultDateRowStyle() {
			AgendaCellStyleBase style = new AgendaCellStyleBase();
			style.CopyFrom(CreateStyleByName("DateRowStyle"));
			return style;
		}
		/// <summary>
		/// Returns a new EditorCaptionStyle filled from the "DayCaptionStyle" lookup. The year
		/// variant below follows the same steps.
		/// </summary>
		protected internal virtual EditorCaptionStyle GetDefaultDayCaptionStyle() {
			EditorCaptionStyle style = new EditorCaptionStyle();
			style.CopyFrom(CreateStyleByName("DayCaptionStyle"));
			return style;
		}
		protected internal virtual EditorCaptionStyle GetDefaultYearCaptionStyle() {
			EditorCaptionStyle style = new EditorCaptionStyle();
			style.CopyFrom(CreateStyleByName("YearCaptionStyle"));
			return style;
		}
		/// <summary>
		/// Same order as the vertical container. Base state is copied first, and the row and
		/// caption styles are copied only from another AgendaHorizontalDateHeaderStyles.
		/// </summary>
		public override void CopyFrom(StylesBase source) {
			base.CopyFrom(source);
			AgendaHorizontalDateHeaderStyles target = source as AgendaHorizontalDateHeaderStyles;
			if (target != null) {
				DateRow.CopyFrom(target.DateRow);
				DayCaption.CopyFrom(target.DayCaption);
				YearCaption.CopyFrom(target.YearCaption);
			}
		}
		#endregion
	}
	#region AgendaAppointmentStyles
	/// <summary>
	/// Holds seven named styles for the cells of an agenda appointment row, each backed by an
	/// AgendaAppointmentCellStyle. This class adds no CopyFrom override of its own.
	/// </summary>
	public class AgendaAppointmentStyles : AgendaStylesBase {
		/// <summary>
		/// Keys shared by PopulateStyleInfoList and the seven property getters. The default lookups
		/// below use different strings from these keys.
		/// </summary>
		public const string StatusCellStyleName = "StatusCell";
		public const string StartArrowIconCellStyleName = "StartArrowIconCell";
		public const string TimeCellStyleName = "TimeCell";
		public const string EndArrowIconCellStyleName = "EndArrowIconCell";
		public const string IconCellStyleName = "IconCell";
		public const string MainContentCellStyleName = "MainContentCell";
		public const string ResourceCellStyleName = "ResourceCell";
		public AgendaAppointmentStyles(ISkinOwner owner) : base(owner) { }
		#region Properties
		#region StatusCell
		/// <summary>
		/// As with the header containers, the cast holds only while the factory under
		/// StatusCellStyleName creates an AgendaAppointmentCellStyle. The other six properties
		/// follow the same pattern.
		/// </summary>
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaAppointmentStylesStatusCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaAppointmentCellStyle StatusCell { get { return (AgendaAppointmentCellStyle)GetStyle(StatusCellStyleName); } }
		#endregion
		#region StartArrowIconCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaAppointmentStylesStartArrowIconCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaAppointmentCellStyle StartArrowIconCell { get { return (AgendaAppointmentCellStyle)GetStyle(StartArrowIconCellStyleName); } }
		#endregion
		#region TimeCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaAppointmentStylesTimeCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaAppointmentCellStyle TimeCell { get { return (AgendaAppointmentCellStyle)GetStyle(TimeCellStyleName); } }
		#endregion
		#region EndArrowIconCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaAppointmentStylesEndArrowIconCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaAppointmentCellStyle EndArrowIconCell { get { return (AgendaAppointmentCellStyle)GetStyle(EndArrowIconCellStyleName); } }
		#endregion
		#region IconCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaAppointmentStylesIconCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaAppointmentCellStyle IconCell { get { return (AgendaAppointmentCellStyle)GetStyle(IconCellStyleName); } }
		#endregion
		#region MainContentCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaAppointmentStylesMainContentCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaAppointmentCellStyle MainContentCell { get { return (AgendaAppointmentCellStyle)GetStyle(MainContentCellStyleName); } }
		#endregion
		#region ResourceCell
		[DevExpressWebASPxSchedulerLocalizedDescription("AgendaAppointmentStylesResourceCell"), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AgendaAppointmentCellStyle ResourceCell { get { return (AgendaAppointmentCellStyle)GetStyle(ResourceCellStyleName); } }
		#endregion
		#endregion
		/// <summary>
		/// Base entries first, then seven factories that all create AgendaAppointmentCellStyle, so
		/// each property's cast matches its factory.
		/// </summary>
		protected override void PopulateStyleInfoList(List<StyleInfo> list) {
			base.PopulateStyleInfoList(list);
			list.Add(new StyleInfo(StatusCellStyleName, new CreateStyleHandler(delegate() { return new AgendaAppointmentCellStyle(); })));
			list.Add(new StyleInfo(StartArrowIconCellStyleName, new CreateStyleHandler(delegate() { return new AgendaAppointmentCellStyle(); })));
			list.Add(new StyleInfo(TimeCellStyleName, new CreateStyleHandler(delegate() { return new AgendaAppointmentCellStyle(); })));
			list.Add(new StyleInfo(EndArrowIconCellStyleName, new CreateStyleHandler(delegate() { return new AgendaAppointmentCellStyle(); })));
			list.Add(new StyleInfo(IconCellStyleName, new CreateStyleHandler(delegate() { return new AgendaAppointmentCellStyle(); })));
			list.Add(new StyleInfo(MainContentCellStyleName, new CreateStyleHandler(delegate() { return new AgendaAppointmentCellStyle(); })));
			list.Add(new StyleInfo(ResourceCellStyleName, new CreateStyleHandler(delegate() { return new AgendaAppointmentCellStyle(); })));
		}
		#region Styles
		/// <summary>
		/// Default lookups add an "Appointment" prefix and a "Style" suffix to the key. For
		/// example, StatusCell becomes "AppointmentStatusCellStyle"; the result is copied into a
		/// new instance on each call.
		/// </summary>
		protected internal virtual AgendaAppointmentCellStyle GetDefaultAppointmentStatusCellStyle() {
			AgendaAppointmentCellStyle style = new AgendaAppointmentCellStyle();
			style.CopyFrom(CreateStyleByName("AppointmentStatusCellStyle"));
			return style;
		}
		protected internal virtual AgendaAppointmentCellStyle GetDefaultAppointmentStartArrowIconCellStyle() {
			AgendaAppointmentCellStyle style = new AgendaAppointmentCellStyle();
			style.CopyFrom(CreateStyleByName("AppointmentStartArrowIconCellStyle"));
			return style;
		}
		/// <summary>
		/// Looks up "AppointmentTimeCellStyle" and copies it into a new AgendaAppointmentCellStyle.
		/// </summary>
		protected internal virtual AgendaAppointmentCellStyle GetDefaultAppointmentTimeCellStyle() {
			AgendaAppointmentCellStyle style = new AgendaAppointmentCellStyle();
			style.CopyFrom(CreateStyleByName("AppointmentTimeCellStyle"));
			return style;
		}
		protected internal virtual AgendaAppointmentCellStyle GetDefaultAppointmentEndArrowIconCellStyle() {
			AgendaAppointmentCellStyle style = new AgendaAppointmentCellStyle();
			style.CopyFrom(CreateStyleByName("AppointmentEndArrowIconCellStyle"));
			return style;
		}
		/// <summary>
		/// Looks up "AppointmentIconCellStyle"; the main content default below follows the same
		/// steps with its own name.
		/// </summary>
		protected internal virtual AgendaAppointmentCellStyle GetDefaultAppointmentIconCellStyle() {
			AgendaAppointmentCellStyle style = new AgendaAppointmentCellStyle();
			style.CopyFrom(CreateStyleByName("AppointmentIconCellStyle"));
			return style;
		}
		protected internal virtual AgendaAppointmentCellStyle GetDefaultAppointmentMainContentCellStyle() {
			AgendaAppointmentCellStyle style = new AgendaAppointmentCellStyle();
			style.CopyFrom(CreateStyleByName("AppointmentMainContentCellStyle"));
			return style;
		}
		/// <summary>
		/// Like the other defaults, this returns a new instance, and the skin lookup uses the
		/// prefixed "...Style" string rather than the ResourceCell constant.
		/// </summary>
		protected internal virtual AgendaAppointmentCellStyle GetDefaultResourceCellStyle() {
			AgendaAppointmentCellStyle style = new AgendaAppointmentCellStyle();
			style.CopyFrom(CreateStyleByName("AppointmentResourceCellStyle"));
			return style;
		}
		#endregion
	}
	#endregion
}

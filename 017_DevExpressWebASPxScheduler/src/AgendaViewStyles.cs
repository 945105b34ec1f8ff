/*
 * Styles for the scheduler's agenda view. The constructor builds three nested style groups for the
 * owning scheduler. An empty-cell style is registered by name in the base class's style-info list,
 * and a scroll-area height is kept in view state. Inherited style properties that the agenda view
 * does not expose are hidden from designers and auto-format. CopyFrom copies the base styles and
 * then the agenda-specific parts, but only when the source is also an AgendaViewStyles.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.Internal;
namespace DevExpress.Web.ASPxScheduler {
	#region AgendaViewStyles
	public class AgendaViewStyles : ASPxSchedulerStylesBase {
		/// <summary>
		/// Key shared by PopulateStyleInfoList, EmptyCell and GetDefaultEmptyCellStyle, so all
		/// three must use the same string to reach the same registered style.
		/// </summary>
		public const string EmptyCellStyleName = "EmptyCell";
		/// <summary>
		/// These groups are created once per instance in the constructor and exposed only through
		/// getters, so markup persists their contents rather than replacing the objects.
		/// </summary>
		protected readonly AgendaVerticalDateHeaderStyles verticalHeaderStyles;
		protected readonly AgendaHorizontalDateHeaderStyles horizontalHeaderStyles;
		protected readonly AgendaAppointmentStyles appointmentStyles;
		public AgendaViewStyles(ASPxScheduler scheduler)
			: base(scheduler) {
			this.verticalHeaderStyles = new AgendaVerticalDateHeaderStyles(scheduler);
			this.horizontalHeaderStyles = new AgendaHorizontalDateHeaderStyles(scheduler);
			this.appointmentStyles = new AgendaAppointmentStyles(scheduler);
		}		
		[AutoFormatEnable]
		[DefaultValue(typeof(Unit), ""),
		DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewStylesScrollAreaHeight"),
		NotifyParentProperty(true)]
		public Unit ScrollAreaHeight {
			// Reads through ReadOnlyViewState under the "ScrollAreaHeight" key and yields
			// Unit.Empty when no value has been stored.
			get { return ViewStateUtils.GetUnitProperty(ReadOnlyViewState, "ScrollAreaHeight", Unit.Empty); }
			// The setter passes the same key and the same Unit.Empty default as the getter, so
			// both sides agree on the unset value.
			set { ViewStateUtils.SetUnitProperty(ViewState, "ScrollAreaHeight", Unit.Empty, value); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewStylesEmptyCell"),
		NotifyParentProperty(true)]
		public AgendaEmptyCellStyle EmptyCell { get { return (AgendaEmptyCellStyle)this.GetStyle(EmptyCellStyleName); } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewStylesVerticalDateHeader"),
		NotifyParentProperty(true)]
		public AgendaVerticalDateHeaderStyles VerticalDateHeader { get { return verticalHeaderStyles; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewStylesHorizontalDateHeader"),
		NotifyParentProperty(true)]
		public AgendaHorizontalDateHeaderStyles HorizontalDateHeader { get { return horizontalHeaderStyles; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		DevExpressWebASPxSchedulerLocalizedDescription("AgendaViewStylesAppointmentRow"),
		NotifyParentProperty(true)]
		public AgendaAppointmentStyles AppointmentRow { get { return appointmentStyles; } }
		#region Not Used Properties
		/// <summary>
		/// Each member in this region hides the inherited property of the same name and returns the
		/// base value unchanged. The attributes keep it out of property grids, IntelliSense,
		/// designer serialization and auto-format.
		/// </summary>
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderStyle DateHeader { get { return base.DateHeader; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderStyle AlternateDateHeader { get { return base.AlternateDateHeader; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderStyle DayHeader { get { return base.DayHeader; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HorizontalResourceHeaderStyle HorizontalResourceHeader { get { return base.HorizontalResourceHeader; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VerticalResourceHeaderStyle VerticalResourceHeader { get { return base.VerticalResourceHeader; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppointmentStyle Appointment { get { return base.Appointment; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppointmentInnerBordersStyle AppointmentInnerBorders { get { return base.AppointmentInnerBorders; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MoreButtonStyle MoreButton { get { return base.MoreButton; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RightTopCornerStyle RightTopCorner { get { return base.RightTopCorner; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LeftTopCornerStyle LeftTopCorner { get { return base.LeftTopCorner; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GroupSeparatorStyle GroupSeparatorHorizontal { get { return base.GroupSeparatorHorizontal; } }
		[AutoFormatDisable,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GroupSeparatorStyle GroupSeparatorVertical { get { return base.GroupSeparatorVertical; } }
		#endregion
		public override void CopyFrom(StylesBase source) {
			// The base styles are copied first. When the source is some other StylesBase, only
			// that part runs and the agenda-specific styles keep their current values.
			base.CopyFrom(source);
			AgendaViewStyles agendaSource = source as AgendaViewStyles;
			if(agendaSource != null) {
				// Copies into the existing style objects instead of replacing them, since
				// EmptyCell and the nested groups have no setters.
				EmptyCell.CopyFrom(agendaSource.EmptyCell);
				AppointmentRow.CopyFrom(agendaSource.AppointmentRow);
				VerticalDateHeader.CopyFrom(agendaSource.VerticalDateHeader);
				HorizontalDateHeader.CopyFrom(agendaSource.HorizontalDateHeader);
				// Assigned as a plain value, so an unset source height also comes across as
				// Unit.Empty.
				ScrollAreaHeight = agendaSource.ScrollAreaHeight;
			}
		}
		protected override void PopulateStyleInfoList(List<StyleInfo> list) {
			// The base list is filled first so that the inherited styles stay registered alongside
			// the agenda's own style.
			base.PopulateStyleInfoList(list);
			// The delegate produces a fresh AgendaEmptyCellStyle whenever the base needs an
			// instance for this key.
			list.Add(new StyleInfo(EmptyCellStyleName, delegate { return new AgendaEmptyCellStyle(); }));
		}
		/// <summary>
		/// Returns a new AgendaEmptyCellStyle filled from CreateStyleByName for the empty-cell key.
		/// The result is a separate object from the EmptyCell instance users edit, so changing it
		/// leaves that instance alone. The method is virtual so derived style classes can supply
		/// other defaults.
		/// </summary>
		protected internal virtual AgendaEmptyCellStyle GetDefaultEmptyCellStyle() {
			AgendaEmptyCellStyle style = new AgendaEmptyCellStyle();
			style.CopyFrom(CreateStyleByName(EmptyCellStyleName));
			return style;
		}
	}
	#endregion
}

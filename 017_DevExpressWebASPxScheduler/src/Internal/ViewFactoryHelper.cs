/*
 * Builds the agenda view's web rendering parts and the data sent to the client. ViewFactoryHelper
 * creates its three grouping strategies once, in its constructor. For each request it picks one of
 * them from the view's effective group type, which becomes None when resources can't be shown. The
 * chosen strategy creates the view info, and CreateWebViewInfo fills it by calling Create.
 * WebAgendaViewInfo lays rows out as single-cell containers tied to the empty resource, adds no
 * resource headers, and serializes settings, resources and custom day header texts obtained from
 * scheduler services.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.Web.ASPxScheduler.Internal;
using System.Web;
using DevExpress.Utils;
using DevExpress.Web.ASPxScheduler.Drawing;
using DevExpress.Web.ASPxScheduler.Localization;
using DevExpress.Web.ASPxScheduler.Rendering;
using DevExpress.Web.ASPxScheduler.Services;

namespace DevExpress.Web.ASPxScheduler.Internal {
	/// <summary>
	/// Base factory for a view's rendering objects. Subclasses supply the calculators and the three
	/// grouping strategies; the shared methods route work through the strategy that matches the
	/// view's effective grouping.
	/// </summary>
	public abstract class ViewFactoryHelper {
		readonly ViewGroupTypeStrategy groupByNoneStrategy;
		readonly ViewGroupTypeStrategy groupByDateStrategy;
		readonly ViewGroupTypeStrategy groupByResourceStrategy;
		public abstract AppointmentBaseLayoutCalculator CreateAppointmentLayoutCalculator(ISchedulerWebViewInfoBase viewInfo, AppointmentContentLayoutCalculator contentCalculator, bool alternate);
		public abstract AppointmentContentLayoutCalculator CreateAppointmentContentLayoutCalculator(ISchedulerWebViewInfoBase viewInfo, bool alternate);
		public abstract ViewGroupTypeStrategy CreateGroupByNoneStrategy();
		public abstract ViewGroupTypeStrategy CreateGroupByDateStrategy();
		public abstract ViewGroupTypeStrategy CreateGroupByResourceStrategy();
		/// <summary>
		/// The abstract Create...Strategy overrides run here, before any subclass constructor body,
		/// so they must not rely on subclass fields. Each strategy is created once and reused for
		/// every view this helper serves.
		/// </summary>
		protected ViewFactoryHelper() {
			this.groupByNoneStrategy = CreateGroupByNoneStrategy();
			this.groupByDateStrategy = CreateGroupByDateStrategy();
			this.groupByResourceStrategy = CreateGroupByResourceStrategy();
		}
		#region Properties
		protected internal ViewGroupTypeStrategy GroupByNoneStrategy { get { return groupByNoneStrategy; } }
		protected internal ViewGroupTypeStrategy GroupByDateStrategy { get { return groupByDateStrategy; } }
		protected internal ViewGroupTypeStrategy GroupByResourceStrategy { get { return groupByResourceStrategy; } }
		#endregion
		protected internal virtual bool CanShowResources(SchedulerViewBase view) {
			return view.CanShowResources();
		}
		/// <summary>
		/// The strategy is chosen per call, so a change to the view's grouping or resource
		/// visibility takes effect on the next call.
		/// </summary>
		public virtual IContinuousCellsInfosCalculator CreateVisuallyContinuousCellsInfosCalculator(SchedulerViewBase view, bool alternate) {
			ViewGroupTypeStrategy strategy = SelectStrategy(view);
			return strategy.CreateVisuallyContinuousCellsInfosCalculator(alternate);
		}
		public virtual ISchedulerWebViewInfoBase CreateWebViewInfo(SchedulerViewBase view) {
			ViewGroupTypeStrategy strategy = SelectStrategy(view);
			ISchedulerWebViewInfoBase viewInfo = strategy.CreateWebViewInfo(view);
			// The view info is filled here, before it is returned; callers receive it ready to
			// use.
			viewInfo.Create();
			return viewInfo;
		}
		public virtual WebViewRenderer CreateWebViewRenderer(ISchedulerWebViewInfoBase viewInfo) {
			return new WebViewRenderer(viewInfo.View, viewInfo);
		}
		public virtual AppointmentsBlock CreateAppointmentsBlock(ASPxScheduler control) {
			return new AppointmentsBlock(control);
		}
		/// <summary>
		/// Maps the effective group type to the cached strategy. For example, a view grouped by
		/// Date whose resources can be shown gets groupByDateStrategy. Any other enum value goes to
		/// Exceptions.ThrowInternalException, and the null return is only there for the compiler.
		/// </summary>
		protected internal virtual ViewGroupTypeStrategy SelectStrategy(SchedulerViewBase view) {
			SchedulerGroupType groupType = CalcActualGroupType(view);
			switch (groupType) {
				case SchedulerGroupType.None:
					return this.groupByNoneStrategy;
				case SchedulerGroupType.Date:
					return this.groupByDateStrategy;
				case SchedulerGroupType.Resource:
					return this.groupByResourceStrategy;
				default:
					Exceptions.ThrowInternalException();
					return null;
			}
		}
		/// <summary>
		/// Grouping by Date or Resource only counts when the view can show resources. A view set to
		/// Resource grouping that cannot show them is treated as None.
		/// </summary>
		protected internal virtual SchedulerGroupType CalcActualGroupType(SchedulerViewBase view) {
			if (!CanShowResources(view))
				return SchedulerGroupType.None;
			return view.GroupType;
		}
	}
	/// <summary>
	/// Supplies the agenda-specific calculators and renderer. The alternate flags are accepted but
	/// not used here.
	/// </summary>
	public class AgendaViewFactoryHelper : ViewFactoryHelper {
		/// <summary>
		/// All three group types get their own AgendaViewStrategy instance, and the instances
		/// behave identically, so grouping does not change agenda rendering.
		/// </summary>
		public override ViewGroupTypeStrategy CreateGroupByNoneStrategy() {
			return new AgendaViewStrategy();
		}
		public override ViewGroupTypeStrategy CreateGroupByDateStrategy() {
			return new AgendaViewStrategy();
		}
		public override ViewGroupTypeStrategy CreateGroupByResourceStrategy() {
			return new AgendaViewStrategy();
		}
		public override AppointmentBaseLayoutCalculator CreateAppointmentLayoutCalculator(ISchedulerWebViewInfoBase viewInfo, AppointmentContentLayoutCalculator contentCalculator, bool alternate) {
			return new AgendaViewAppointmentLayoutCalculator(viewInfo, contentCalculator);
		}
		public override AppointmentContentLayoutCalculator CreateAppointmentContentLayoutCalculator(ISchedulerWebViewInfoBase viewInfo, bool alternate) {
			return new AgendaAppointmentContentLayoutCalculator(viewInfo);  
		}
		public override WebViewRenderer CreateWebViewRenderer(ISchedulerWebViewInfoBase viewInfo) {
			// The cast requires viewInfo.View to be an AgendaView, which holds for view infos
			// created by AgendaViewStrategy.
			return new AgendaViewWebRenderer((AgendaView)viewInfo.View, viewInfo);
		}
	}
	#region ViewGroupStrategy
	public abstract class ViewGroupTypeStrategy {
		public abstract IContinuousCellsInfosCalculator CreateVisuallyContinuousCellsInfosCalculator(bool alternate);
		public abstract ISchedulerWebViewInfoBase CreateWebViewInfo(SchedulerViewBase view);
	}
	public class AgendaViewStrategy : ViewGroupTypeStrategy {
		public override IContinuousCellsInfosCalculator CreateVisuallyContinuousCellsInfosCalculator(bool alternate) {
			return new AgendaViewVisuallyContinuousCellsInfosCalculator();
		}
		/// <summary>
		/// The cast requires an AgendaView; any other view type makes it throw
		/// InvalidCastException.
		/// </summary>
		public override ISchedulerWebViewInfoBase CreateWebViewInfo(SchedulerViewBase view) {
			return new WebAgendaViewInfo((AgendaView)view);
		}
	}
	#endregion
	#region AgendaViewRow
	/// <summary>
	/// One agenda row for a time interval. It always holds exactly one WebDateCell covering the
	/// whole interval, so CellCount is 1 and index 0 is the only valid index.
	/// </summary>
	public class WebAgendaViewRow : IWebViewInfo, IWebCellContainer {
		readonly TimeInterval interval;
		readonly Resource resource;
		public WebAgendaViewRow(AgendaView view, TimeInterval interval, Resource resource) {
			this.interval = interval;
			this.resource = resource;
			Cells = new WebDateCellCollection();
			Cells.Add(new WebDateCell(interval, resource, false));
		}
		public Resource Resource { get { return resource; } }
		public TimeInterval Interval { get { return interval; } }
		public WebDateCellCollection Cells { get; protected set; }
		public int CellCount { get { return this.Cells.Count; } }
		public CellContainerType ContainerType { get { return CellContainerType.Horizontal; } }
		public IWebTimeCell this[int index] { get { return Cells[index]; } }
		/// <summary>
		/// Returns a new empty SchedulerTable on each call; the row's cells are not put into it.
		/// </summary>
		public SchedulerTable CreateTable() {
			return new SchedulerTable();
		}
	}
	#endregion
	/// <summary>
	/// Web view info for the agenda, with WebAgendaViewRow as its cell container type. Most
	/// resource-header hooks return empty or null results, and the JSON methods describe the view
	/// to the client.
	/// </summary>
	public class WebAgendaViewInfo : WebViewInfoBase<WebAgendaViewRow> {
		AgendaViewStylesJSONHelper stylesJSONHelper;
		public WebAgendaViewInfo(AgendaView view)
			: base(view) {
			// Both providers are chosen once, from ActualDayHeaderOrientation at construction
			// time. A later change to the orientation or to adaptivity is reflected only in a new
			// view info.
			this.CustomHeaderCaptionProvider = CreateCustomHeaderCaptionProvider(view);
			this.CustomHeaderToolTipProvider = CreateCustomHeaderToolTipProvider(view);
		}
		#region Properties
		protected ASPxScheduler Scheduler { get { return View.Control; } }
		public new AgendaView View { get { return (AgendaView)base.View; } }
		/// <summary>
		/// Falls back to the shared empty collection when no resources are visible, so callers
		/// never get an empty VisibleResources here. ActualResources below does not apply this
		/// fallback.
		/// </summary>
		public override ResourceBaseCollection Resources { get { return View.VisibleResources.Count > 0 ? View.VisibleResources : WebViewInfoBase<WebWeekBase>.EmptyResourceCollection; } }
		protected override ResourceBaseCollection ActualResources { get { return View.VisibleResources; } }
		/// <summary>
		/// Created on first use and then kept for the lifetime of this view info.
		/// </summary>
		AgendaViewStylesJSONHelper StylesJSONHelper {
			get {
				if (stylesJSONHelper == null)
					stylesJSONHelper = new AgendaViewStylesJSONHelper(View, this, View.Control.Styles);
				return stylesJSONHelper;
			}
		}
		protected IAgendaCustomHeaderTextProvider CustomHeaderCaptionProvider { get; set; }
		protected IAgendaCustomHeaderTextProvider CustomHeaderToolTipProvider { get; set; }
		#endregion
		/// <summary>
		/// Auto here means adaptivity is enabled, since ActualDayHeaderOrientation has already
		/// turned Auto without adaptivity into Vertical; that case gets the provider for both
		/// header kinds. Any other enum value yields null.
		/// </summary>
		protected internal IAgendaCustomHeaderTextProvider CreateCustomHeaderCaptionProvider(AgendaView view) {
			switch (view.ActualDayHeaderOrientation) {
				case AgendaDayHeaderOrientation.Vertical:
					return new AgendaCustomVerticalHeaderCaptionProvider();
				case AgendaDayHeaderOrientation.Horizontal:
					return new AgendaCustomHorizontalHeaderCaptionProvider();
				case AgendaDayHeaderOrientation.Auto:
					return new AgendaCustomBothHeadersCaptionProvider();
			}
			return null;
		}
		/// <summary>
		/// Uses the same mapping as the caption provider, but picks the tooltip providers.
		/// </summary>
		protected internal IAgendaCustomHeaderTextProvider CreateCustomHeaderToolTipProvider(AgendaView view) {
			switch (view.ActualDayHeaderOrientation) {
				case AgendaDayHeaderOrientation.Vertical:
					return new AgendaCustomVerticalHeaderToolTipProvider();
				case AgendaDayHeaderOrientation.Horizontal:
					return new AgendaCustomHorizontalHeaderToolTipProvider();
				case AgendaDayHeaderOrientation.Auto:
					return new AgendaCustomBothHeadersTooltipProvider();
			}
			return null;
		}
		protected internal override IWebViewInfo CreateAdditionalViewElements() {
			return new EmptyWebViewInfo();
		}
		/// <summary>
		/// Returns null, and CreateResourceHeader below returns an empty element: the agenda lays
		/// out no resource headers.
		/// </summary>
		protected internal override ResourceHeaderContentLayoutResult CalculateResourceHeadersContentLayout() {
			return null;
		}
		protected internal override IWebViewInfo CreateResourceHeader(Resource resource) {
			return new EmptyWebViewInfo();
		}
		protected internal override MergingContainerBase CreateMergingContainer() {
			return new HorizontalMergingContainer();
		}
		/// <summary>
		/// The resource argument is ignored. Every row is tied to ResourceEmpty.Resource, which
		/// matches the empty resource that GetResourcesJson appends.
		/// </summary>
		protected internal override WebAgendaViewRow CreateCellContainer(TimeInterval interval, Resource resource) {
			return new WebAgendaViewRow(View, interval, ResourceEmpty.Resource);
		}
		protected internal override MergingContainerBase CreateResourceHeaderAndCellContainersMergingContainer() {
			return new HorizontalMergingContainer();
		}
		protected internal override MergingContainerBase CreateCellContainersMergingContainer() {
			return new HorizontalMergingContainer();
		}
		protected internal override IWebCellContainer GetWebCellContainer(WebAgendaViewRow resourceContainer) {
			return base.GetWebCellContainer(resourceContainer);
		}
		protected internal override ResourceHeaderContentLayoutCalculatorBase CreateResourceHeaderContentLayoutCalculator(ASPxSchedulerResourceHeaderOptions resourceHeaderOptions) {
			return null;
		}
		/// <summary>
		/// Only visible intervals and resources are sent as common settings, each with its
		/// checksum.
		/// </summary>
		protected override List<object> GetCommonSettingsJsonWithCheckSums() {
			return new List<object>{ 
				GetVisibleIntervalsJsonWithCheckSum(),
				GetResourcesJsonWithCheckSum()
			};
		}
		/// <summary>
		/// The entries carry no keys, so their position is the only way to tell them apart. Enum
		/// settings are sent as their int values, and the header orientation sent is the resolved
		/// one, never the raw DayHeaderOrientation.
		/// </summary>
		protected override List<object> GetViewSettingsJson() {
			return new List<object>{ 
				GetViewStringResources(), 
				View.AppointmentDisplayOptions.ShowLabel,
				View.AppointmentDisplayOptions.ShowResource,
				(int)View.ActualDayHeaderOrientation,
				(int)View.AppointmentDisplayOptions.IconCellVisibility,
				(int)View.AppointmentDisplayOptions.ResourceLocation,
				View.AllowFixedDayHeaders,
				View.AppointmentDisplayOptions.ShowTime
			};
		}
		/// <summary>
		/// The entries are positional: first the text shown when there are no appointments, then
		/// the date/resource string.
		/// </summary>
		protected virtual List<string> GetViewStringResources() {
			return new List<string>{
				ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Agenda_NoAppointmentsToDisplay),
				 XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.Agenda_DateResource)
			};
		}
		/// <summary>
		/// Serializes every visible resource and then ResourceEmpty.Resource last. For example,
		/// three visible resources produce four entries with the empty resource at the end. With
		/// none visible, the list holds only the empty resource.
		/// </summary>
		protected override List<object> GetResourcesJson() {
			List<object> resources = new List<object>();
			foreach (Resource resource in ActualResources)
				resources.Add(GetResourceJsonCore(resource));
			resources.Add(GetResourceJsonCore(ResourceEmpty.Resource)); 
			return resources;
		}
		protected override List<object> GetTemplateItemsJson() {
			return StylesJSONHelper.GetTemplatesJson();
		}
		/// <summary>
		/// Passes the shared empty resource collection, so custom date headers are computed without
		/// any per-resource split.
		/// </summary>
		protected override Hashtable GetCustomDateHeaders() {
			return GetCustomDateHeaders(WebViewInfoBase<WebWeekBase>.EmptyResourceCollection);
		}
		/// <summary>
		/// The resource is ignored; the texts depend only on the interval.
		/// </summary>
		protected override List<object> GetCustomHeaderCaptions(Resource resource, TimeInterval interval) {
			return CustomHeaderCaptionProvider.GetTexts(interval);
		}
		protected override List<object> GetCustomHeaderToolTips(Resource resource, TimeInterval interval) {
			return CustomHeaderToolTipProvider.GetTexts(interval);
		}
	}
	/// <summary>
	/// Gets header texts from a scheduler service of type T and wraps them for the client. A
	/// subclass supplies the service call and the key that marks its header kind.
	/// </summary>
	public abstract class AgendaCustomSpecificHeaderTextProviderBase<T> : IAgendaCustomSpecificHeaderTextProvider {
		protected abstract List<string> GetTextsFromService(T service, DateTime date);
		#region IAgendaCustomSpecificHeaderTextProvider Members
		/// <summary>
		/// A non-empty result becomes a one-element list holding a Hashtable that maps
		/// HeaderOrientationKey to the texts; otherwise the list is empty. Hashtable rejects a null
		/// key, so a subclass that returns texts must override HeaderOrientationKey.
		/// </summary>
		public List<object> GetTexts(TimeInterval interval) {
			List<object> texts = GetTextsCore(interval);
			if (texts.Count > 0) {
				return new List<object>(){
					new Hashtable(){ { this.HeaderOrientationKey, texts } } 
				};
			}
			return new List<object>();
		}
		#endregion
		public List<object> GetTextsCore(TimeInterval interval) {
			// The service is looked up on the static ASPxScheduler.ActiveControl, not on the
			// scheduler that owns this view info. No registered service means no texts.
			T service = (T)ASPxScheduler.ActiveControl.GetService(typeof(T));
			if (service == null)
				return new List<object>();
			// Only the interval's start date is passed to the service.
			List<string> texts = GetTextsFromService(service, interval.Start);
			// All texts are kept, including null or empty ones, as long as at least one is
			// non-empty, so each text keeps its position. For example, "A", "", "C" is sent
			// unchanged, while three empty strings give an empty list.
			if (texts.Any(t => !string.IsNullOrEmpty(t)))
				return texts.ToList<object>();
			else
				return new List<object>();
		}
		public virtual string HeaderOrientationKey { get { return null; } }
	}
	public class AgendaCustomVerticalHeaderCaptionProvider : AgendaCustomSpecificHeaderTextProviderBase<IAgendaVerticalDateHeaderCaptionService> {
		protected override List<string> GetTextsFromService(IAgendaVerticalDateHeaderCaptionService service, DateTime date) {
			// The order is fixed: date caption, then day-of-week caption, then month-of-year
			// caption.
			return new List<string>{ service.GetDateCaption(date), service.GetDayOfWeekCaption(date), service.GetMonthOfYearCaption(date) };
		}
		public override string HeaderOrientationKey { get { return "v"; } }
	}
}

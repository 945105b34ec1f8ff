/*
 * Produces the vertical Agenda header tooltip for a date as three strings: the date, day-of-week
 * and month-of-year tooltips from the service. The results are filed under the key "v".
 */
using System;
using System.Collections.Generic;
using DevExpress.Web.ASPxScheduler.Services;
namespace DevExpress.Web.ASPxScheduler.Internal {
	public class AgendaCustomVerticalHeaderToolTipProvider : AgendaCustomSpecificHeaderTextProviderBase<IAgendaVerticalDateHeaderToolTipService> {
		protected override List<string> GetTextsFromService(IAgendaVerticalDateHeaderToolTipService service, DateTime date) {
			return new List<string>() { service.GetDateToolTip(date), service.GetDayOfWeekToolTip(date), service.GetMonthOfYearToolTip(date) };
		}
		public override string HeaderOrientationKey {
			get { return "v"; }
		}
	}
}

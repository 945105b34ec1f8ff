/*
 * Produces the horizontal Agenda header tooltip for a date as two strings, the service's day
 * tooltip then its year tooltip. The results are filed under the key "h".
 */
using System;
using System.Collections.Generic;
using DevExpress.Web.ASPxScheduler.Services;
using DevExpress.XtraScheduler;
namespace DevExpress.Web.ASPxScheduler.Internal {
	public class AgendaCustomHorizontalHeaderToolTipProvider : AgendaCustomSpecificHeaderTextProviderBase<IAgendaHorizontalDateHeaderToolTipService> {
		protected override List<string> GetTextsFromService(IAgendaHorizontalDateHeaderToolTipService service, DateTime date) {
			return new List<string>() { service.GetDayToolTip(date), service.GetYearToolTip(date) };
		}
		public override string HeaderOrientationKey {
			get { return "h"; }
		}
	}
}

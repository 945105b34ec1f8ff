/*
 * Produces the horizontal Agenda header caption for a date as two strings, the service's day
 * caption then its year caption. The results are filed under the key "h".
 */
using System;
using System.Collections.Generic;
using DevExpress.Web.ASPxScheduler.Services;
using DevExpress.XtraScheduler;
namespace DevExpress.Web.ASPxScheduler.Internal {
	public class AgendaCustomHorizontalHeaderCaptionProvider : AgendaCustomSpecificHeaderTextProviderBase<IAgendaHorizontalDateHeaderCaptionService> {
		protected override List<string> GetTextsFromService(IAgendaHorizontalDateHeaderCaptionService service, DateTime date) {
			return new List<string>() { service.GetDayCaption(date), service.GetYearCaption(date) };
		}
		public override string HeaderOrientationKey {
			get { return "h"; }
		}
	}
}

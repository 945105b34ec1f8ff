/*
 * Combines the texts of a vertical and a horizontal header provider into one result. Derived
 * classes choose both providers through two abstract factory methods, which the constructor calls
 * once. GetTexts asks each provider for its texts for the same interval and keys every non-empty
 * list by that provider's orientation key.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.Web.ASPxScheduler.Internal;
using DevExpress.XtraScheduler;
namespace DevExpress.Web.ASPxScheduler.Internal {
	public abstract class AgendaCustomBothHeadersTextProvider : IAgendaCustomHeaderTextProvider {
		protected abstract IAgendaCustomSpecificHeaderTextProvider CreateVerticalHeaderTextProvider();
		protected abstract IAgendaCustomSpecificHeaderTextProvider CreateHorizontalHeaderTextProvider();
		IAgendaCustomSpecificHeaderTextProvider VerticalHeaderTextProvider { get; set; }
		IAgendaCustomSpecificHeaderTextProvider HorizontalHeaderTextProvider { get; set; }
		/// <summary>
		/// Both factory overrides run inside this base constructor, before any derived constructor
		/// body.
		/// </summary>
		protected AgendaCustomBothHeadersTextProvider() {
			CreateTextProviders();
		}
		protected void CreateTextProviders() {
			VerticalHeaderTextProvider = CreateVerticalHeaderTextProvider();
			HorizontalHeaderTextProvider = CreateHorizontalHeaderTextProvider();
		}
		#region IAgendaCustomHeaderTextProvider Members
		public List<object> GetTexts(TimeInterval interval) {
			List<object> verticalList = VerticalHeaderTextProvider.GetTextsCore(interval);
			List<object> horizontalList = HorizontalHeaderTextProvider.GetTextsCore(interval);
			// With the tooltip providers, three vertical texts and no horizontal ones give a
			// single table holding only "v".
			Hashtable ht = new Hashtable();
			if(verticalList.Count > 0)
				ht[VerticalHeaderTextProvider.HeaderOrientationKey] = verticalList;
			if(horizontalList.Count > 0)
				ht[HorizontalHeaderTextProvider.HeaderOrientationKey] = horizontalList;
			return new List<object>() { ht };
		}
		#endregion
	}
}

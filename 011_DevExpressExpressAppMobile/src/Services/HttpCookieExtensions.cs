/*
 * Parses a raw Cookie header into HttpCookie objects keyed by name. Formats an HttpCookie as a
 * Set-Cookie header value, writing the expiry as a GMT date.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;

namespace DevExpress.ExpressApp.Mobile.Services {
	public static class HttpCookieExtensions {
		public static Dictionary<string,HttpCookie> ParseCookies(string cookieHeader) {
			var cookies = new Dictionary<string, HttpCookie>();
			if(!string.IsNullOrEmpty(cookieHeader)) {
				foreach (var cookie in cookieHeader.Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries)) {
					// The limit of two pieces keeps '=' inside values, so "a=b=c" gives name "a"
					// and value "b=c". Pieces without '=' are skipped.
					var cookieItems = cookie.Split(new char[]{'='}, 2);
					if(cookieItems.Length == 2) {
						var name = cookieItems[0].Trim(new char[]{' '});
						var value = cookieItems[1].Trim(new char[]{' '});
						// A repeated cookie name keeps its first value.
						if(!cookies.ContainsKey(name))
							cookies.Add(name, new HttpCookie(name, value));
					}
				}
			}
			return cookies;
		}
		public static string ToSetCookieHeader(this HttpCookie cookie) {
			StringBuilder builder = new StringBuilder();
			// With no name, only the value text is written and no '=' appears.
			if(!string.IsNullOrEmpty(cookie.Name)) {
				builder.Append(cookie.Name);
				builder.Append('=');
			}
			if(cookie.Values.Count > 0) {
				builder.Append(cookie.Values.ToString());
			}
			if(!string.IsNullOrEmpty(cookie.Domain)) {
				builder.Append("; domain=");
				builder.Append(cookie.Domain);
			}
			// DateTime.MinValue means no expiry was set, so no expires attribute is written and
			// the cookie lasts only for the session.
			if(cookie.Expires != System.DateTime.MinValue) {
				builder.Append("; expires=");
				builder.Append(FormatHttpCookieDateTime(cookie.Expires));
			}
			if(!string.IsNullOrEmpty(cookie.Path)) {
				builder.Append("; path=");
				builder.Append(cookie.Path);
			}
			if(cookie.Secure) {
				builder.Append("; secure");
			}
			if(cookie.HttpOnly) {
				builder.Append("; HttpOnly");
			}
			return builder.ToString();
		}
		internal static string FormatHttpCookieDateTime(System.DateTime dt) {
			// Values within a day of the DateTime limits are not converted, because shifting them
			// to UTC could step outside the valid range. The format writes weekday, day, month
			// abbreviation, year and time in the invariant culture.
			if(dt < System.DateTime.MaxValue.AddDays(-1D) && dt > System.DateTime.MinValue.AddDays(1D)) {
				dt = dt.ToUniversalTime();
			}
			return dt.ToString("ddd, dd-MMM-yyyy HH':'mm':'ss 'GMT'", DateTimeFormatInfo.InvariantInfo);
		}
	}
}

/*
 * A dictionary of objects whose TryGetValue returns default(T) for missing keys.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
	public class NullValueDictionary : Dictionary<string, Object> {
		public T TryGetValue<T>(string key) {
			if(!ContainsKey(key))
				return default(T);
			return (T)this[key];
		}
	}
}

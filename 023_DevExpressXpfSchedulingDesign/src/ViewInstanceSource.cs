/*
 * An instance source that identifies a scheduler view by a display name and an integer position.
 * Resolve returns only the position, whatever model item it is given. Matching compares that
 * position with an int, either raw or held as an IModelItem's current value.
 */
using System;
using DevExpress.Design.SmartTags;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;

namespace DevExpress.Xpf.Scheduling.Design {
    class ViewInstanceSource : InstanceSourceBase {
        /// <summary>
        /// For viewName "Day" and index 2 the name is "Day [2]".
        /// </summary>
        public override string Name { get { return viewName + " [" + index.ToString() + "]"; } }
        readonly string viewName = string.Empty;
        readonly int index = -1;
        public ViewInstanceSource(string viewName, int index) {
            this.viewName = viewName;
            this.index = index;
        }
        /// <summary>
        /// For an IModelItem, it matches only when the current value is an int equal to index; any
        /// other non-null object is cast to int directly.
        /// </summary>
        public override bool IsMatchedObject(object obj) {
            if (obj == null) return false;
            if (obj is IModelItem) {
                IModelItem item = (IModelItem)obj;
                object value = item.GetCurrentValue();
                if (value == null || !(value is int))
                    return false;
                return  (int)value == index;
            }
            return (int)obj == index;
        }
        public override object Resolve(IModelItem schedulerModelItem) {
            return index;
        }
        public override string ToString() {
            return Name;
        }
        /// <summary>
        /// If index is still -1 or the other object is not a ViewInstanceSource, base equality is
        /// used; otherwise only the indexes are compared.
        /// </summary>
        public override bool Equals(object obj) {
            ViewInstanceSource source = obj as ViewInstanceSource;
            if (index == -1 || source == null) return base.Equals(obj);
            return IsMatchedObject(source.index);
        }
        public override int GetHashCode() {
            return viewName.GetHashCode() ^ index;
        }
    }
}

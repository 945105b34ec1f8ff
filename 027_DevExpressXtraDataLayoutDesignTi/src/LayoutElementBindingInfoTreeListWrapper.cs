/*
 * Wraps one LayoutElementBindingInfo as a row of a tree list, where ID and ParentID give the
 * parent-child structure. Properties read and write through the owner when there is one. A wrapper
 * without an owner acts as a placeholder row with its own caption and visibility. Entries holding
 * inner binding info report an empty bound property and editor type.
 */
namespace DevExpress.XtraDataLayout.DesignTime {
	using System;
	using DevExpress.XtraLayout;

	public class LayoutElementBindingInfoTreeListWrapper {
		ControlsManager manager;
		bool visibleCore;
		/// <summary>
		/// Shown as the caption only when there is no owner.
		/// </summary>
		internal string fakeCaption;
		internal LayoutElementBindingInfo owner;

		public LayoutElementBindingInfoTreeListWrapper(LayoutElementBindingInfo owner, ControlsManager manager, int id, int parenID) {
			ID = id;
			ParentID = parenID;
			this.manager = manager;
			this.owner = owner;
			fakeCaption = string.Empty;
		}
		public string BoundPropertyName {
			get {
				if (owner == null || owner.InnerLayoutElementsBindingInfo != null)
					return string.Empty;
				return owner.BoundPropertyName;
			}
			set {
				if (owner == null)
					return;
				owner.BoundPropertyName = value;
			}
		}
		public string Caption {
			get {
				if (owner == null)
					return fakeCaption;
				if (owner.DataInfo.Caption != owner.DataMember)
					return owner.DataInfo.Caption;
				return owner.DataInfo.Caption;
			}
		}
		public string EditorType {
			get {
				if (owner == null || owner.InnerLayoutElementsBindingInfo != null)
					return string.Empty;
				return owner.EditorType.Name;
			}
			set {
				if (owner == null)
					return;
				// The name is matched against short type names, first among controls suggested for
				// the data type and then among the others. For example, "TextEdit" picks the first
				// type with that name, and no match leaves EditorType unchanged.
				Type[] suggested = manager.GetSuggestedControls(owner.DataInfo.Type);
				foreach (Type t in suggested) {
					if (t.Name == value) {
						owner.EditorType = t;
						return;
					}
				}
				Type[] other = manager.GetOtherControls(suggested);
				foreach (Type t in other) {
					if (t.Name == value) {
						owner.EditorType = t;
						break;
					}
				}
			}
		}
		public int ID { get; set; }
		public int ParentID { get; set; }
		/// <summary>
		/// visibleCore holds the value only for wrappers without an owner.
		/// </summary>
		public bool Visible {
			get {
				if (owner != null)
					return owner.Visible;
				return visibleCore;
			}
			set {
				if (owner != null)
					owner.Visible = value;
				else
					visibleCore = value;
			}
		}

	}
}

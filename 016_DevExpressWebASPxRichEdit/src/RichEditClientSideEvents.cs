/*
 * Declares the client-side event handlers of the rich edit control as string properties.
 * AddEventNames extends the inherited list of event names with this control's names. Each property
 * reads and writes its handler through the inherited GetEventHandler and SetEventHandler, under
 * the same literal name. The attributes supply design-time metadata: an empty default, change
 * notification to the parent, no localization, a localized description key and a designer editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Web;
namespace DevExpress.Web.ASPxRichEdit {
	public class RichEditClientSideEvents : CallbackClientSideEventsBase {
		/// <summary>
		/// Extends the list it is given: the base names are added first, and then nineteen names
		/// are appended in the order written.
		/// </summary>
		protected override void AddEventNames(List<string> names) {
			// Calling the base first keeps the inherited event names in the same list as this
			// control's names.
			base.AddEventNames(names);
			// Each literal here is the same string that the matching property below passes as its
			// key, so adding an event means adding both a name here and a property.
			names.Add("CustomCommandExecuted");
			names.Add("BeginSynchronization");
			names.Add("EndSynchronization");
			names.Add("DocumentLoaded");
			names.Add("DocumentChanged");
			names.Add("ActiveSubDocumentChanged");
			names.Add("PointerDown");
			names.Add("PointerUp");
			names.Add("PopupMenuShowing");
			names.Add("HyperlinkClick");
			names.Add("KeyDown");
			names.Add("KeyUp");
			names.Add("ContentInserted");
			names.Add("ContentRemoved");
			names.Add("CharacterPropertiesChanged");
			names.Add("ParagraphPropertiesChanged");
			names.Add("SelectionChanged");
			names.Add("GotFocus");
			names.Add("LostFocus");
		}
		/// <summary>
		/// DefaultValue("") marks an empty handler as the default for designers and serializers
		/// that honour it. NotifyParentProperty(true) reports changes to the owning object.
		/// Localizable(false) keeps handler text out of resource localization.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsCustomCommandExecuted"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string CustomCommandExecuted {
			// The getter returns whatever is stored under this key; this class does no parsing or
			// checking of the handler text.
			get { return GetEventHandler("CustomCommandExecuted"); }
			// Setting replaces the value stored under the same key that the getter reads.
			set { SetEventHandler("CustomCommandExecuted", value); }
		}
		/// <summary>
		/// Every handler property has the same attribute set; only the description key and the
		/// event name differ.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsBeginSynchronization"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string BeginSynchronization {
			get { return GetEventHandler("BeginSynchronization"); }
			set { SetEventHandler("BeginSynchronization", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsEndSynchronization"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string EndSynchronization {
			// The begin and end names are separate keys, each with its own getter and setter pair.
			get { return GetEventHandler("EndSynchronization"); }
			set { SetEventHandler("EndSynchronization", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsDocumentLoaded"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string DocumentLoaded {
			// The key string must match the literal added in AddEventNames exactly, including
			// case.
			get { return GetEventHandler("DocumentLoaded"); }
			set { SetEventHandler("DocumentLoaded", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsDocumentChanged"),
		 Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string DocumentChanged {
			// The key is written as a literal here and again in AddEventNames; a name change must
			// update both places.
			get { return GetEventHandler("DocumentChanged"); }
			set { SetEventHandler("DocumentChanged", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsActiveSubDocumentChanged"),
		 Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string ActiveSubDocumentChanged {
			get { return GetEventHandler("ActiveSubDocumentChanged"); }
			set { SetEventHandler("ActiveSubDocumentChanged", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsPointerDown"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string PointerDown {
			// The pointer handlers form a pair with separate keys, like the key handlers further
			// down.
			get { return GetEventHandler("PointerDown"); }
			set { SetEventHandler("PointerDown", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsPointerUp"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string PointerUp {
			// The property order in this class differs from the order in AddEventNames; the two
			// are matched only by the name string.
			get { return GetEventHandler("PointerUp"); }
			set { SetEventHandler("PointerUp", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsKeyDown"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string KeyDown {
			// Reads and writes the handler under the literal key "KeyDown", the same string added
			// in AddEventNames.
			get { return GetEventHandler("KeyDown"); }
			set { SetEventHandler("KeyDown", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsKeyUp"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string KeyUp {
			get { return GetEventHandler("KeyUp"); }
			set { SetEventHandler("KeyUp", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsContentInserted"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string ContentInserted {
			// The content handlers follow the same get/set pattern under their own names.
			get { return GetEventHandler("ContentInserted"); }
			set { SetEventHandler("ContentInserted", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsContentRemoved"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string ContentRemoved {
			get { return GetEventHandler("ContentRemoved"); }
			set { SetEventHandler("ContentRemoved", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsCharacterPropertiesChanged"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string CharacterPropertiesChanged {
			// Character and paragraph property changes are registered as two separate events, each
			// with its own key.
			get { return GetEventHandler("CharacterPropertiesChanged"); }
			set { SetEventHandler("CharacterPropertiesChanged", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsParagraphPropertiesChanged"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string ParagraphPropertiesChanged {
			get { return GetEventHandler("ParagraphPropertiesChanged"); }
			set { SetEventHandler("ParagraphPropertiesChanged", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsPopupMenuShowing"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string PopupMenuShowing {
			// This property is declared here, although its name is added to the list right after
			// PointerUp.
			get { return GetEventHandler("PopupMenuShowing"); }
			set { SetEventHandler("PopupMenuShowing", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsHyperlinkClick"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string HyperlinkClick {
			// Reads and writes under "HyperlinkClick", the name added to the list right after
			// "PopupMenuShowing".
			get { return GetEventHandler("HyperlinkClick"); }
			set { SetEventHandler("HyperlinkClick", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsSelectionChanged"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string SelectionChanged {
			// Reads and writes under "SelectionChanged", the same name added in AddEventNames.
			get { return GetEventHandler("SelectionChanged"); }
			set { SetEventHandler("SelectionChanged", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsGotFocus"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string GotFocus {
			// The focus handlers form the last pair, matching the last two names added in
			// AddEventNames.
			get { return GetEventHandler("GotFocus"); }
			set { SetEventHandler("GotFocus", value); }
		}
		[
		DefaultValue(""), NotifyParentProperty(true),
		Localizable(false)]
		[DevExpressWebASPxRichEditLocalizedDescription("RichEditClientSideEventsLostFocus"),
	Editor("DevExpress.Web.Design.CommonDesignerEditor, DevExpress.Web.v17.2.Design, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor))]
		public string LostFocus {
			// This is the last of the nineteen properties, one for each name that AddEventNames
			// adds.
			get { return GetEventHandler("LostFocus"); }
			set { SetEventHandler("LostFocus", value); }
		}
	}
}

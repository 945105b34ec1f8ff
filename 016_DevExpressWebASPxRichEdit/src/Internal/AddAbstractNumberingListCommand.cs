/*
 * Builds a new abstract numbering list from the client's parameters and appends it to the document
 * model's abstract numbering lists. The Levels array drives a loop that creates one ListLevel per
 * entry. Each level is filled from three nested hashtables: character properties, list-level
 * properties and paragraph properties. The command is valid when at least one numbering kind is
 * allowed by the client's document capabilities. IsEnabled and CanModifyModel return true
 * unconditionally.
 */
using System;
using System.Collections;
using System.Web;
using DevExpress.Web;
using DevExpress.Web.ASPxRichEdit.Export;
using DevExpress.Web.ASPxRichEdit.Internal;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Utils.Structures;
namespace DevExpress.Web.ASPxRichEdit.Internal {
	#region AddAbstractNumberingListCommand
	public class AddAbstractNumberingListCommand : WebRichEditUpdateModelCommandBase {
		public AddAbstractNumberingListCommand(CommandManager commandManager, Hashtable parameters)
			: base(commandManager, parameters) {
		}
		public override CommandType Type { get { return CommandType.AddAbstractNumberingList; } }
		protected override bool IsEnabled() {
			return true;
		}
		protected override void PerformModifyModel() {
			// The list is fully built before the final Add, so the collection only ever receives
			// it with its id, Deleted flag and every level already set.
			AbstractNumberingList newAbstractNumberingList = new AbstractNumberingList(DocumentModel);
			// The id is taken as sent in InnerId rather than generated here.
			newAbstractNumberingList.SetId(JSONImportHelper.HtValue<int>(ServerParameters, JSONAddAbstractNumberingListCommandPropery.InnerId));
			newAbstractNumberingList.Deleted = JSONImportHelper.HtBool(ServerParameters, JSONAddAbstractNumberingListCommandPropery.Deleted);
			ArrayList levels = JSONImportHelper.HtValue<ArrayList>(ServerParameters, JSONAddAbstractNumberingListCommandPropery.Levels);
			// The loop index is the level position: the first entry in Levels becomes level 0, the
			// second level 1, and so on; an empty array adds the list with no levels set by this
			// loop.
			for (int i = 0; i < levels.Count; i++) {
				// Every entry must be a Hashtable; any other element type makes this cast throw.
				Hashtable level = (Hashtable)levels[i];
				ListLevel listLevel = new ListLevel(DocumentModel);
				Hashtable paragraphProperties = JSONImportHelper.HtValue<Hashtable>(level, JSONAddAbstractNumberingListCommandPropery.ParagraphProperties);
				Hashtable listLevelProperties = JSONImportHelper.HtValue<Hashtable>(level, JSONAddAbstractNumberingListCommandPropery.ListLevelProperties);
				Hashtable characterProperties = JSONImportHelper.HtValue<Hashtable>(level, JSONAddAbstractNumberingListCommandPropery.CharacterProperties);
				// Character properties are resolved against the session's font info cache and this
				// document model.
				CharacterFormattingExporter.ApplyHashtableToCharacterProperties(listLevel.CharacterProperties, characterProperties, WorkSession.FontInfoCache, DocumentModel);
				ListLevelPropertiesExporter.FromHashtable(listLevelProperties, listLevel.ListLevelProperties);
				ParagraphFormattingExporter.ApplyHashtableToParagraphProperties(listLevel.ParagraphProperties, paragraphProperties);				
				newAbstractNumberingList.SetLevel(i, listLevel);
			}
			DocumentModel.AbstractNumberingLists.Add(newAbstractNumberingList);
		}
		protected override bool IsValidOperation() {
			// If bulleted, multilevel and simple numbering are all disallowed, the command is
			// rejected.
			return Manager.Client.DocumentCapabilitiesOptions.Numbering.BulletedAllowed || Manager.Client.DocumentCapabilitiesOptions.Numbering.MultiLevelAllowed || Manager.Client.DocumentCapabilitiesOptions.Numbering.SimpleAllowed;
		}
		protected override bool CanModifyModel() {
			return true;
		}
	}
	#endregion
}

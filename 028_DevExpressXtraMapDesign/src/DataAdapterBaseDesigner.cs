/*
 * Gives map data adapters a smart-tag panel for choosing a clusterer, ahead of the inherited
 * Remove entry, and gives subclasses a check of whether a file or web address can be reached.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Net;
using DevExpress.Utils.Design;
using DevExpress.XtraMap.Design;
namespace DevExpress.XtraMap.Design {
	public class DataAdapterBaseDesigner : DataDesigner {
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(new DataAdapterBaseActionList(this, Component));
		}
		public class DataAdapterBaseActionList : DataDesignerActionList {
			MapDataAdapterBase DataAdapter { get { return Component as MapDataAdapterBase; } }
			/// <summary>
			/// Editor and converter are named by assembly-qualified strings, so they are resolved
			/// by name when the panel shows the property.
			/// </summary>
			[Editor("DevExpress.XtraMap.Design.MapClustererPickerEditor,DevExpress.XtraMap.v17.2.Design", typeof(System.Drawing.Design.UITypeEditor))]
			[TypeConverter("DevExpress.XtraMap.Design.ExpandableNoneStringSupportedTypeConverter,DevExpress.XtraMap.v17.2.Design")]
			public IClusterer Clusterer {
				get { return DataAdapter.Clusterer; }
				set { EditorContextHelper.SetPropertyValue(Designer, DataAdapter, "Clusterer", value); }
			}
			public DataAdapterBaseActionList(IDesigner designer, IComponent component)
				: base(designer, component) {
			}
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				collection.Add(new DesignerActionPropertyItem("Clusterer", "Clusterer"));
				base.FillCollectionActionList(collection);
			}
			/// <summary>
			/// Returns true for a file URI only when the local file exists, and for any other URI
			/// only when a HEAD request answers 200 OK; every exception returns false, such as a
			/// 404 that GetResponse raises as a WebException, or a scheme for which the cast to
			/// HttpWebRequest gives null.
			/// </summary>
			protected bool IsUriCorrect(Uri uri) {
				try {
					if (uri.IsFile) {
						FileInfo info = new FileInfo(uri.LocalPath);
						return info.Exists;
					}
					HttpWebRequest request = WebRequest.Create(uri) as HttpWebRequest;
					request.Method = "HEAD";
					HttpWebResponse response = request.GetResponse() as HttpWebResponse;
					using (response)
						return response.StatusCode == HttpStatusCode.OK;
				}
				catch {
					return false;
				}
			}
		}
	}
}

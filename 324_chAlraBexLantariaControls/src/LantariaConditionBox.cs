/*
 * Shows a LantariaCondition tree (groups, data conditions and state conditions) in a Nevron tree
 * view and lets the user edit it in place. Setting Value rebuilds the node tree recursively
 * through BuildTreeNode. Each node holds its condition and renders it as styled markup through
 * FormatText. A left click on an assertion places the matching editor control over that node's row
 * and blanks the node's text, and the next click restores the text and raises ValueChanged if the
 * editor reports IsDirty. A right click stores the clicked item in the menu windows' Tag, where
 * the menu handlers read it to change operators, add children or delete. These edits change the
 * condition objects directly and then call NotifyValueChanged, while setting Value itself raises
 * no event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Web;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Resources;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using Resources = ch.AlraBex.Lantaria.Controls.Properties.Resources;

namespace ch.AlraBex.Lantaria.Controls {
	public partial class LantariaConditionBox : UserControl, IBindable {
		/// <summary>
		/// Base for nodes that each wrap one condition. The private Value setter keeps Text and Tag
		/// in step with the condition, so node text always comes from FormatText.
		/// </summary>
		private abstract class ConditionTreeNode<T> : NTreeNode where T : LantariaCondition {
			/// <summary>
			/// Looks up operator display names by key, such as "Operator_And" or "StateOperator_"
			/// followed by the state operator's name.
			/// </summary>
			protected static readonly ResourceManager Resources = new ResourceManager(typeof(Properties.Resources));

			T m_value;

			/// <summary>
			/// Hides NTreeNode.Value with a typed view of the same condition, which is also stored
			/// in Tag.
			/// </summary>
			public new T Value {
				get {
					return m_value;
				}
				private set {
					m_value = value;
					Text = FormatText(m_value);
					Tag = m_value;
				}
			}

			protected ConditionTreeNode(T value) {
				Value=value;
			}

			protected abstract string FormatText(T value);

			/// <summary>
			/// Re-renders the text after the condition has been changed in place, for example after
			/// a group operator change.
			/// </summary>
			public void Refresh() {
				Text=FormatText(m_value);
			}

			/// <summary>
			/// Blanks the text while an inline editor covers this node, so the markup does not show
			/// behind the transparent editor.
			/// </summary>
			public void HideText() {
				Text=string.Empty;
			}

			public void ShowText() {
				Text=FormatText(m_value);
			}
		} //ConditionTreeNode

		class GroupTreeNode : ConditionTreeNode<LantariaGroupCondition> {
			public GroupTreeNode(LantariaGroupCondition group) : base(group) {}

			/// <summary>
			/// For the And operator, this looks up "Operator_And" and renders the name in bold
			/// inside brackets. The name is HTML-encoded so that characters in the resource string
			/// cannot break the styled markup.
			/// </summary>
			protected override string FormatText(LantariaGroupCondition value) {
				if(value!=null)
					return $"<b>[ {HttpUtility.HtmlEncode(Resources.GetString($"Operator_{value.Operator}"))} ]</b>";
				return string.Empty;
			}
		}

		class DataAssertionTreeNode : ConditionTreeNode<LantariaDataCondition> {
			public DataAssertionTreeNode(LantariaDataCondition value) : base(value) {}

			/// <summary>
			/// Builds "entity operator value1", with value2 added for range operators. A missing
			/// entity or value shows a prompt message between the ToHex color markers. Values are
			/// formatted with up to six decimals, so 2.0 with unit symbol V gives "2 V" and 1.25
			/// gives "1.25 V".
			/// </summary>
			protected override string FormatText(LantariaDataCondition value) {
				if(value!=null) {
					string operatorName=HttpUtility.HtmlEncode(Resources.GetString($"Operator_{value.Operator}"));
					string format="{0} <font color=\"#900000\">"+operatorName+"</font> {1}";
					string entity="<u>"+HttpUtility.HtmlEncode(value.Entity!=null ? value.Entity.GetStringHierarchy(ConfigurationView.Hardware,true,false,false,out _) : Color.DarkGray.ToHex()+Properties.Resources.Msg_SelectDataEntity+Color.Black.ToHex())+"</u>";
					string value1="<b>"+HttpUtility.HtmlEncode(value.Value1!=null ? $"{value.Value1.Value:0.######} {value.Value1.Unit.Symbol}" : Color.DarkGray.ToHex()+Properties.Resources.Msg_SelectValue+Color.Black.ToHex())+"</b>";
					string value2;

					// Only IsBetween and IsNotBetween read Value2, appending it through a third
					// placeholder, {2}.
					switch(value.Operator) {
						case LantariaDataCondition.ConditionOperator.IsBetween:
						case LantariaDataCondition.ConditionOperator.IsNotBetween:
							value2="<b>"+HttpUtility.HtmlEncode(value.Value2!=null ? $"{value.Value2.Value:0.######} {value.Value2.Unit.Symbol}" : Color.DarkGray.ToHex()+Properties.Resources.Msg_SelectValue+Color.Black.ToHex())+"</b>";
							return string.Format(format+" {2}",entity,value1,value2);
						default:
							return string.Format(format,entity,value1);
					}
				}
				return string.Empty;
			}
		}

		class StateAssertionTreeNode : ConditionTreeNode<LantariaStateCondition> {
			public StateAssertionTreeNode(LantariaStateCondition value) : base(value) {}

			protected override string FormatText(LantariaStateCondition value) {
				if(value!=null) {
					string operatorName=HttpUtility.HtmlEncode(Resources.GetString($"StateOperator_{value.Operator}"));
					// The doubled braces leave {0} and {1} in format1 after the operator name is
					// inserted, so the second Format call can fill in the entity and the values.
					string format1=string.Format("<font color=\"#600080\">{{0}}</font> <b>{0}</b> {{1}}",operatorName);
					// The entity is shown as its parent's name followed by its own name in
					// parentheses.
					string entity="<u>"+HttpUtility.HtmlEncode(value.Entity!=null ? $"{value.Entity.Parent.Name} ({value.Entity.Name})" : $"{Properties.Resources.Msg_SelectStateEntity}")+"</u>";
					// Lists all selected state values as a comma-separated list of names, or shows
					// a prompt when there are none.
					string value1=HttpUtility.HtmlEncode(value.Values.Count>0 ? string.Join(", ",value.Values.Select(v => v.Name).ToArray()) : $"{Properties.Resources.Msg_SelectValue}");

					return string.Format(format1,entity,value1);
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Root condition being edited; null means the tree is empty.
		/// </summary>
		LantariaCondition _value;

		public event BindableValueChangedHandler ValueChanged;

		public LantariaConditionBox() {
			InitializeComponent();

			// Finds the tree view's scroll bars among its child controls. Their handlers shift the
			// editors, which are children of the tree view placed at fixed positions, so the
			// editors follow the scrolled nodes.
			if(!DesignMode) {
				NVScrollBar scrollBar = m_treeView.Controls.Cast<Control>().OfType<NVScrollBar>().FirstOrDefault();
				if(scrollBar!=null)
					scrollBar.ValueChanged+=OnVerticalScrollBarValueChanged;
				NHScrollBar hscrollBar = m_treeView.Controls.Cast<Control>().OfType<NHScrollBar>().FirstOrDefault();
				if(hscrollBar!=null)
					hscrollBar.ValueChanged+=OnHorizontalScrollBarValueChanged;
			}
			m_treeView.GotFocus+=OnTreeViewGotFocus;
		}

		public LantariaCondition Value {
			get {
				return _value;
			}
			// The tree is rebuilt only for a different instance, so assigning the same object
			// again does not show changes made to it from outside. The setter does not raise
			// ValueChanged.
			set {
				if(_value!=value) {
					_value=value;

					m_treeView.ClearAllNodes();
					if(_value!=null)
						m_treeView.Nodes.Add(BuildTreeNode(_value));
					m_treeView.ExpandAll();
				}
			}
		}

		/// <summary>
		/// Passed to the editors when they open. Whether these arrays are null or empty decides if
		/// the commands for new data and state conditions are shown.
		/// </summary>
		public IStaticDataEntity[] DataEntities  { get; set; }
		public ILantariaStateEntity[]   StateEntities { get; set; }

		/// <summary>
		/// Rejects binding to any type that cannot hold a LantariaCondition.
		/// </summary>
		void IBindable.NotifyType(Type type) {
			if(!typeof(LantariaCondition).IsAssignableFrom(type)) {
				throw new NotSupportedException(KnownString.Exception_NotSupportedValueType);
			}
		}

		/// <summary>
		/// Accepts null, which clears the tree, or any LantariaCondition; any other value throws.
		/// </summary>
		object IBindable.Value {
			set {
				if(value==null || value is LantariaCondition) {
					this.Value=(LantariaCondition)value;
				} else {
					throw new NotSupportedException(ExceptionMsg.Exception_InvalidArgument);
				}
			}
		}

		/// <summary>
		/// Clears the tree without raising ValueChanged. It hides both editors and drops their Tags
		/// so that a later click does not restore the text of a discarded node.
		/// </summary>
		void IBindable.OnUnbind() {
			_value=null;

			m_treeView.ClearAllNodes();

			m_dataEditor.Visible=false;
			m_dataEditor.Condition=null;
			m_dataEditor.Tag=null;

			m_stateEditor.Visible=false;
			m_stateEditor.Condition=null;
			m_stateEditor.Tag=null;
		}

		/// <summary>
		/// Recurses through group children. Groups get the group menu, both kinds of assertion
		/// share the assertion menu, and any other condition type throws.
		/// </summary>
		NTreeNode BuildTreeNode(LantariaCondition node) {
				NTreeNode view;
				if(node is LantariaGroupCondition) {
					var group=(LantariaGroupCondition)node;
					view=new GroupTreeNode(group);
					foreach(var item in group.Children)
						view.Nodes.Add(BuildTreeNode(item));
					view.ContextMenu=m_mnuGroup;
				} else if(node is LantariaDataCondition) {
					var assertion=new DataAssertionTreeNode((LantariaDataCondition)node);
					assertion.ContextMenu=m_mnuAssertion;
					view=assertion;
				} else if(node is LantariaStateCondition) {
					var assertion=new StateAssertionTreeNode((LantariaStateCondition)node);
					assertion.ContextMenu=m_mnuAssertion;
					view=assertion;
				} else
					throw new NotSupportedException();

				return view;
			}

			/// <summary>
			/// Deleting the root node goes through the Value setter, which clears the whole tree.
			/// Otherwise the condition is removed from both the parent group's Children and the
			/// parent node, keeping the model and the view in step; a parent that is not a group is
			/// left untouched.
			/// </summary>
			void DeleteNode<T>(ConditionTreeNode<T> node) where T : LantariaCondition {
				if(node.Parent==null)
					Value=null;
				else {
					if(node.Parent is GroupTreeNode) {
						var parent=(GroupTreeNode)node.Parent;
						parent.Value.Children.Remove(node.Value);
						parent.Nodes.Remove(node);
					}
				}
			}

		/// <summary>
		/// The event carries the current root Value, not the condition that changed.
		/// </summary>
		void NotifyValueChanged() {
			if(ValueChanged!=null) {
				ValueChanged(this,new BindableValueChangedArgs(this.Value));
			}
		}

		#region Event Handlers

		void OnTreeViewGotFocus(object sender,EventArgs e) {
			if(Parent.CanFocus)
				Parent.Focus();
		}

		/// <summary>
		/// Order matters: any open editor is closed first (text restored, ValueChanged raised if it
		/// is dirty, Tag cleared), and only then is the clicked node opened. For example, clicking
		/// a data node while the state editor is open restores the state node's text, hides the
		/// state editor and places the data editor over the clicked row.
		/// </summary>
		void OnMouseClick(object sender,MouseEventArgs e) {
			{
				var item=m_dataEditor.Tag as DataAssertionTreeNode;
				if(item!=null) {
					item.ShowText();
					if(m_dataEditor.IsDirty)
						NotifyValueChanged();
				}
				m_dataEditor.Tag=null;
			}
			{
				var item=m_stateEditor.Tag as StateAssertionTreeNode;
				if(item!=null) {
					item.ShowText();
					if(m_stateEditor.IsDirty)
						NotifyValueChanged();
				}
				m_stateEditor.Tag=null;
			}

			DataAssertionTreeNode item2=m_treeView.ItemFromPoint(new NPoint(e.Location)) as DataAssertionTreeNode;
			if(item2!=null && e.Button==MouseButtons.Left) {
				m_dataEditor.Entities=DataEntities;
				m_dataEditor.Condition=item2.Value;
				m_dataEditor.Tag=item2;
				// Uses the node's view bounds so the editor covers exactly that row.
				m_dataEditor.Location=item2.ViewBounds.Location.ToPoint();
				m_dataEditor.Height=item2.ViewBounds.Size.Height;
				m_dataEditor.Visible=true;
				item2.HideText();
			} else if(m_dataEditor.Visible) {
				m_dataEditor.Visible=false;
				m_dataEditor.Condition=null;
			}

			StateAssertionTreeNode item3=m_treeView.ItemFromPoint(new NPoint(e.Location)) as StateAssertionTreeNode;
			if(item3!=null && e.Button==MouseButtons.Left) {
				m_stateEditor.Entities=StateEntities;
				m_stateEditor.Condition=item3.Value;
				m_stateEditor.Tag=item3;
				m_stateEditor.Location=item3.ViewBounds.Location.ToPoint();
				m_stateEditor.Height=item3.ViewBounds.Size.Height;
				m_stateEditor.Visible=true;
				item3.HideText();
			} else if(m_stateEditor.Visible) {
				m_stateEditor.Visible=false;
				m_stateEditor.Condition=null;
			}

			// The hit item, possibly null, is stored for both menus so their handlers know their
			// target. The global menu opens only while the tree has no nodes, offering a new root.
			if(e.Button==MouseButtons.Right) {
				object item=m_treeView.ItemFromPoint(new NPoint(e.Location));
				m_mnuAssertion.MenuWindow.Tag=item;
				m_mnuGroup.MenuWindow.Tag=item;
				if(m_treeView.Nodes.Count==0)
					m_mnuGlobal.Show(m_treeView.PointToScreen(e.Location));
			}
		}

		/// <summary>
		/// The removed node is disposed after it leaves the tree.
		/// </summary>
		void OnAssertionMenuClick(object sender,CommandEventArgs e) {
			if(e.Command.Equals(m_cmdDeleteAssertion)) {
				if(m_mnuAssertion.MenuWindow.Tag as DataAssertionTreeNode !=null) {
					var assertion=(DataAssertionTreeNode)m_mnuAssertion.MenuWindow.Tag;
					DeleteNode(assertion);
					assertion.Dispose();
					NotifyValueChanged();
				} else if(m_mnuAssertion.MenuWindow.Tag as StateAssertionTreeNode !=null) {
					var assertion=(StateAssertionTreeNode)m_mnuAssertion.MenuWindow.Tag;
					DeleteNode(assertion);
					assertion.Dispose();
					NotifyValueChanged();
				} 
			}
		}

		/// <summary>
		/// Operator commands change the group in place and then Refresh its label. Add commands
		/// append the new condition to both the group's Children and its nodes, then expand the
		/// group so the new child is visible.
		/// </summary>
		void OnGroupMenuClick(object sender,CommandEventArgs e) {
			GroupTreeNode group=m_mnuGroup.MenuWindow.Tag as GroupTreeNode;

			if(group!=null) {
				if(e.Command.Equals(m_cmdAnd)) {
					group.Value.Operator=LantariaGroupCondition.ConditionOperator.And;
					group.Refresh();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdOr)) {
					group.Value.Operator=LantariaGroupCondition.ConditionOperator.Or;
					group.Refresh();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdNand)) {
					group.Value.Operator=LantariaGroupCondition.ConditionOperator.Nand;
					group.Refresh();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdNor)) {
					group.Value.Operator=LantariaGroupCondition.ConditionOperator.Nor;
					group.Refresh();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdXor)) {
					group.Value.Operator=LantariaGroupCondition.ConditionOperator.Xor;
					group.Refresh();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdNXor)) {
					group.Value.Operator=LantariaGroupCondition.ConditionOperator.NXor;
					group.Refresh();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdAddDataAssertion)) {
					LantariaDataCondition assertion=new LantariaDataCondition();
					group.Value.Children.Add(assertion);
					group.Nodes.Add(BuildTreeNode(assertion));
					group.Expand();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdAddGenericStateAssertion)) {
					LantariaStateCondition assertion=new LantariaStateCondition();
					group.Value.Children.Add(assertion);
					group.Nodes.Add(BuildTreeNode(assertion));
					group.Expand();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdAddGroup)) {
					LantariaGroupCondition subGroup=new LantariaGroupCondition();
					group.Value.Children.Add(subGroup);
					group.Nodes.Add(BuildTreeNode(subGroup));
					group.Expand();
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdDeleteGroup)) {
					DeleteNode(group);
					NotifyValueChanged();
				}
			}

			// Clears the target so a later menu click does not act on a stale group.
			m_mnuGroup.MenuWindow.Tag=null;
		}

		/// <summary>
		/// Acts only while there is no root. It assigns _value directly because the setter would
		/// rebuild the tree, while here the single new node is added by hand.
		/// </summary>
		void OnGlobalMenuClick(object sender,CommandEventArgs e) {
			if(_value==null) {
				if(e.Command.Equals(m_cmdGblAddGroup)) {
					LantariaGroupCondition group=new LantariaGroupCondition();
					_value=group;
					m_treeView.Nodes.Add(BuildTreeNode(group));
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdGblAddDataAssertion)) {
					LantariaDataCondition assertion=new LantariaDataCondition();
					_value=assertion;
					m_treeView.Nodes.Add(BuildTreeNode(assertion));
					NotifyValueChanged();
				} else if(e.Command.Equals(m_cmdGblAddGenericStateAssertion)) {
					LantariaStateCondition assertion=new LantariaStateCondition();
					_value=assertion;
					m_treeView.Nodes.Add(BuildTreeNode(assertion));
					NotifyValueChanged();
				}
			}
		}

		/// <summary>
		/// Hides the add commands when there is nothing to pick; for example, an empty DataEntities
		/// array hides "New Data Condition".
		/// </summary>
		void OnMenuGroupDisplaying(object sender,CancelEventArgs e) {
			m_cmdAddDataAssertion.Properties.Visible       = DataEntities!=null && DataEntities.Length>0;
			m_cmdAddGenericStateAssertion.Properties.Visible = StateEntities!=null && StateEntities.Length>0;
		}

		void OnMenuGlobalDisplaying(object sender,CancelEventArgs e) {
			m_cmdGblAddDataAssertion.Properties.Visible       = DataEntities!=null && DataEntities.Length>0;
			m_cmdGblAddGenericStateAssertion.Properties.Visible = StateEntities!=null && StateEntities.Length>0;
		}

		/// <summary>
		/// The editor moves by the scroll delta: scrolling from 0 to 20 moves its Left by 20 pixels
		/// to the left.
		/// </summary>
		void OnHorizontalScrollBarValueChanged(object sender,ScrollBarEventArgs e) {
			if(m_dataEditor.Visible)
				m_dataEditor.Left+=e.OldValue-e.ScrollBar.Value;
			if(m_stateEditor.Visible)
				m_stateEditor.Left+=e.OldValue-e.ScrollBar.Value;
		}

		void OnVerticalScrollBarValueChanged(object sender,ScrollBarEventArgs e) {
			if(m_dataEditor.Visible)
				m_dataEditor.Top+=e.OldValue-e.ScrollBar.Value;
			if(m_stateEditor.Visible)
				m_stateEditor.Top+=e.OldValue-e.ScrollBar.Value;
		}

		#endregion

		/// <summary>
		/// Disposes the components container that holds the image list.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && (components!=null))  components.Dispose();
			base.Dispose(disposing);
		}
	} //class LantariaConditionBox
}

/*
 * A leaf node in the selection tree for one wrapped state entity, labelled with the entity's Name,
 * with no image and one icon key shared by all such leaves. Its check state lives on the wrapper.
 * IsSameNode matches nodes by entity identity, so a node in one view can match a node in another
 * view.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.StateEntity
{
	public class StateEntitySelectionTreeListLeafNode : SelectionTreeListLeafNode
	{
		private readonly SelectionTreeListItemWrapper<Common.Configuration.Items.States.ILantariaStateEntity> m_wrapper;

		#region public properties

		/// <summary>
		/// Gets the text for the node.
		/// </summary>
		public override string Text
		{
			get { return m_wrapper.Item.Name; }
		}

		/// <summary>
		/// Gets the image for the node.
		/// </summary>
		public override Image Icon
		{
			get { return null; }
		}

		public override SelectionTreeListItemWrapper ItemWrapper
		{
			get { return m_wrapper; }
		}

		public override object IconKey
		{
			get { return m_iconKey; }
		}

		#endregion

		#region static variables

		/// <summary>
		/// Created once for the class, so every state-entity leaf returns the same key object.
		/// </summary>
		private static readonly object m_iconKey = new object();

		#endregion

		#region constructors and finalizer

		/// <summary>
		/// Creates an instance of the <see cref="StateEntitySelectionTreeListLeafNode"/> class.
		/// </summary>
		/// <param name="wrapper">Item wrapper.</param>
		/// <param name="parentNode">Parent node.</param>
		public StateEntitySelectionTreeListLeafNode(SelectionTreeListItemWrapper<Common.Configuration.Items.States.ILantariaStateEntity> wrapper, ConfigurationSelectionTreeListParentNode parentNode)
			: base(parentNode)
		{
			// The base constructor has already added this node to the parent's children, so a null
			// wrapper throws after that link is made.
			if (wrapper == null)
				throw new ArgumentNullException("wrapper");
			m_wrapper = wrapper;
		}


		#endregion

		public override bool IsSameNode(ISelectionTreeListNode node)
		{
			var other = node as StateEntitySelectionTreeListLeafNode;
			if (other == null)
				return false;

			var item1 = m_wrapper.Item;
			var item2 = other.m_wrapper.Item;

			// Nodes match when Id, Revision and DefinitionId are all equal, even if they wrap
			// different objects.
			return item1.Id.Equals(item2.Id) && item1.Revision == item2.Revision && item1.DefinitionId.Equals(item2.DefinitionId);
		}
	}
}

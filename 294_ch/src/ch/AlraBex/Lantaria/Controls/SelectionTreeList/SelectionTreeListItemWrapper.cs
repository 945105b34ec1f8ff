namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	/// <summary>
	/// Untyped base for item wrappers, so leaf nodes can expose an item and its check state without
	/// knowing the item type.
	/// </summary>
	public abstract class SelectionTreeListItemWrapper
	{
		#region private fields

		/// <summary>
		/// Check state lives on the wrapper, not on the node, so it outlives any node built over
		/// the same wrapper.
		/// </summary>
		private bool m_checked;

		#endregion

		#region public properties

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <value>The item.</value>
		public object Item
		{
			get { return GetItem(); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="SelectionTreeListItemWrapper"/> is checked.
		/// </summary>
		/// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
		public bool Checked
		{
			get { return m_checked; }
			set { m_checked = value; }
		}

		#endregion

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <returns>The item.</returns>
		protected abstract object GetItem();
	}

	/// <summary>
	/// Base class for a wrapped item of selection tree list nodes.
	/// </summary>
	/// <typeparam name="T">Type of the wrapped item.</typeparam>
	public class SelectionTreeListItemWrapper<T> : SelectionTreeListItemWrapper
	{
		#region public properties

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <value>The item.</value>
		public T Item
		{
			get { return m_item; }
		}

		#endregion

		#region private variables

		private readonly T m_item;

		#endregion

		#region constructors and finalizer

		/// <summary>
		/// Creates an instance of the <see cref="SelectionTreeListItemWrapper&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="item">The item to be wrapped.</param>
		public SelectionTreeListItemWrapper(T item)
		{
			m_item = item;
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Bridges the typed item to the untyped Item of the base class; a null item stays null.
		/// </summary>
		protected override object GetItem()
		{
			return m_item;
		}

		#endregion
	}
}

using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Controls.Binding;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	/// <summary>
	/// Class use to handle nested bindings.
	/// </summary>
	/// <seealso cref="ch.AlraBex.Lantaria.Client.Configurator.Common.BindableProperty" />
	/// <seealso cref="System.IDisposable" />
	internal class LantariaNestedBindableProperty : BindableProperty, IDisposable
	{
		/// <summary>The local property</summary>
		private readonly IBindableProperty m_localProperty = null;

		/// <summary>The local property name</summary>
		private readonly string m_localPropertyName = null;

		/// <summary>The next property name</summary>
		private readonly string m_nextPropertyName = null;

		/// <summary>The next property</summary>
		private LantariaNestedBindableProperty m_nextProperty = null;

		/// <summary>
		/// Gets the type of the value store in the current bindable property.
		/// </summary>
		/// <value>
		/// The type of the value.
		/// </value>
		public override Type Type
		{
			get
			{
				// At the end of the path, or while an intermediate value is null, the type comes
				// from the local property.
				if (m_nextProperty == null)
				{
					return m_localProperty.Type;
				}
				return m_nextProperty.Type;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is readonly.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is readonly; otherwise, <c>false</c>.
		/// </value>
		public override bool IsReadonly
		{
			get
			{
				// A property reached through a nested path reports the read-only state of the
				// last segment of the path.
				return m_nextProperty != null ? m_nextProperty.IsReadonly : m_localProperty.IsReadonly;
			}
		}

		/// <summary>
		/// Gets the source of the current bindable source.
		/// </summary>
		public override IBindingSource Source
		{
			get
			{
				if (m_nextProperty == null)
				{
					return m_localProperty.Source;
				}
				return m_nextProperty.Source;
			}
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LantariaNestedBindableProperty"/> class.
		/// </summary>
		/// <param name="source">The source binding source.</param>
		/// <param name="propertyName">The property name.</param>
		public LantariaNestedBindableProperty(IBindingSource source, string propertyName) : base(propertyName)
		{
			// The path is split on dots. For example, "A.B.C" gives a local name of "A" and a next
			// path of "B.C", which a child instance handles recursively.
			string[] array = propertyName.Split(new char[]
			{
				'.'
			});
			m_localPropertyName = array[0];
			// The first segment must exist on the source, since the indexer is used directly.
			m_localProperty = source[m_localPropertyName];
			// Local changes are watched so that the rest of the chain can be rebuilt when the
			// intermediate object is replaced.
			m_localProperty.Changing += OnLocalPropertyChanging;
			m_localProperty.Changed += OnLocalPropertyChanged;
			if (array.Length > 1)
			{
				m_nextPropertyName = string.Join(".", array, 1, array.Length - 1);
				InitializeNextProperty();
			}
		}

		#endregion

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// The child chain is released first, then this level's handlers are removed.
			DisposeNextProperty();
			m_localProperty.Changing -= OnLocalPropertyChanging;
			m_localProperty.Changed -= OnLocalPropertyChanged;
		}

		/// <summary>
		/// Adds the dependency.
		/// </summary>
		/// <param name="property">The property.</param>
		/// <exception cref="NotSupportedException"></exception>
		internal override void AddDependency(BindableProperty property)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Removes the dependency.
		/// </summary>
		/// <param name="property">The property.</param>
		/// <exception cref="NotSupportedException"></exception>
		internal override void RemoveDependency(BindableProperty property)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <returns></returns>
		protected override object GetValue()
		{
			if (m_nextProperty == null)
			{
				// Without a next level, this is either the last segment or an intermediate value
				// that was null when the chain was built.
				return m_localProperty.Value;
			}
			return m_nextProperty.GetValue();
		}

		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="value">The value.</param>
		protected override void SetValue(object value)
		{
			if (m_nextProperty != null)
			{
				m_nextProperty.SetValue(value);
				return;
			}
			m_localProperty.Value = value;
		}

		/// <summary>
		/// Initializes the next property.
		/// </summary>
		/// <exception cref="NotSupportedException">
		/// </exception>
		private void InitializeNextProperty()
		{
			// The chain is built only when the intermediate value is not null. A null value leaves
			// this level acting as the end of the path until a later change supplies an object.
			object value = m_localProperty.Value;
			if (!string.IsNullOrEmpty(m_nextPropertyName) && value != null)
			{
				IBindingSource bindingSource = value as IBindingSource;
				if (bindingSource == null)
				{
					// Each intermediate value on a dotted path must itself be a binding source.
					throw new NotSupportedException(string.Format("The property {0} does not support the binding source interface in the binding {1}.", m_localPropertyName, Name));
				}
				m_nextProperty = new LantariaNestedBindableProperty(bindingSource, m_nextPropertyName);
				m_nextProperty.Changing += OnNextPropertyChanging;
				m_nextProperty.Changed += OnNextPropertyChanged;
			}
		}

		/// <summary>
		/// Disposes the next property.
		/// </summary>
		private void DisposeNextProperty()
		{
			if (m_nextProperty != null)
			{
				m_nextProperty.Changed -= OnNextPropertyChanged;
				m_nextProperty.Changing -= OnNextPropertyChanging;
				m_nextProperty.Dispose();
				m_nextProperty = null;
			}
		}

		/// <summary>
		/// Called when the local property is changing.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="BindingEventArgs"/> instance containing the event data.</param>
		private void OnLocalPropertyChanging(IBindableProperty sender, BindingEventArgs args)
		{
			// Subscribers are notified with the old value before the chain under the old object is
			// torn down.
			NotifyChanging(Value);
			DisposeNextProperty();
		}

		/// <summary>
		/// Called when the local property is changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="BindingEventArgs"/> instance containing the event data.</param>
		private void OnLocalPropertyChanged(IBindableProperty sender, BindingEventArgs args)
		{
			// The chain is rebuilt on the new intermediate object before subscribers are notified,
			// so they see the value at the end of the new path.
			InitializeNextProperty();
			NotifyChanged(Value);
		}

		/// <summary>
		/// Called when next property is changing.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="BindingEventArgs"/> instance containing the event data.</param>
		private void OnNextPropertyChanging(IBindableProperty sender, BindingEventArgs args)
		{
			NotifyChanging(Value);
		}

		/// <summary>
		/// Called when the next property is changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="BindingEventArgs"/> instance containing the event data.</param>
		private void OnNextPropertyChanged(IBindableProperty sender, BindingEventArgs args)
		{
			NotifyChanged(Value);
		}
	}

	/// <summary>
	/// Class use to bind a LANTARIA control.
	/// </summary>
	/// <seealso cref="System.IDisposable" />
	internal class LantariaControlBinding : IDisposable
	{
		/// <summary>The bindable</summary>
		private readonly IBindable _bindable = null;

		/// <summary>The property</summary>
		private readonly IBindableProperty _property = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="LantariaControlBinding"/> class.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		/// <param name="source">The source.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <exception cref="ArgumentNullException">bindable</exception>
		public LantariaControlBinding(IBindable bindable, IBindingSource source, string propertyName)
		{
			// The property is looked up before the null check on bindable, so a bad property name
			// fails before a null bindable is reported.
			_property = source[propertyName];
			_property.Changed += OnPropertyChanged;
			_bindable = (bindable ?? throw new ArgumentNullException("bindable"));
			// The control first takes the current property value and only then subscribes to its
			// own changes, so this initial copy is not written back to the property.
			_bindable.Value = _property.Value;
			_bindable.ValueChanged += OnBindableValueChanged;
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			_property.Changed -= OnPropertyChanged;
			_bindable.ValueChanged -= OnBindableValueChanged;
		}

		/// <summary>
		/// Called when bindable value is changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="BindableValueChangedArgs"/> instance containing the event data.</param>
		private void OnBindableValueChanged(IBindable sender, BindableValueChangedArgs args)
		{
			// Each direction copies the value straight across. Whether the two sides echo each
			// other in a loop depends on whether setting an equal value raises events again.
			_property.Value = args.Value;
		}

		/// <summary>
		/// Called when property is changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="BindingEventArgs"/> instance containing the event data.</param>
		private void OnPropertyChanged(IBindableProperty sender, BindingEventArgs args)
		{
			_bindable.Value = args.Value;
		}
	}
}

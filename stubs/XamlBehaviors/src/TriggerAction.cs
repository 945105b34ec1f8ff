// Stand-in for Microsoft.Xaml.Behaviors: the trigger action attached to an object and invoked by its trigger.
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Microsoft.Xaml.Behaviors
{
	public abstract class TriggerAction : Animatable
	{
		private DependencyObject _associatedObject;

		protected DependencyObject AssociatedObject
		{
			get
			{
				ReadPreamble();
				return _associatedObject;
			}
		}

		protected virtual Type AssociatedObjectTypeConstraint => typeof(DependencyObject);

		public void Attach(DependencyObject dependencyObject)
		{
			if (dependencyObject == _associatedObject)
			{
				return;
			}
			if (_associatedObject != null)
			{
				throw new InvalidOperationException("The action is already attached to an object.");
			}
			if (dependencyObject != null && !AssociatedObjectTypeConstraint.IsInstanceOfType(dependencyObject))
			{
				throw new InvalidOperationException("The action cannot be attached to an object of type " + dependencyObject.GetType().Name + ".");
			}
			WritePreamble();
			_associatedObject = dependencyObject;
			WritePostscript();
			OnAttached();
		}

		public void Detach()
		{
			OnDetaching();
			WritePreamble();
			_associatedObject = null;
			WritePostscript();
		}

		internal void CallInvoke(object parameter)
		{
			Invoke(parameter);
		}

		protected abstract void Invoke(object parameter);

		protected virtual void OnAttached()
		{
		}

		protected virtual void OnDetaching()
		{
		}

		protected override Freezable CreateInstanceCore()
		{
			return (Freezable)Activator.CreateInstance(GetType());
		}
	}

	public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
	{
		protected new T AssociatedObject => (T)base.AssociatedObject;

		protected sealed override Type AssociatedObjectTypeConstraint => typeof(T);
	}
}

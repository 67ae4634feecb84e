// Stand-in for System.Windows.Interactivity (Blend SDK): compile-only, the members 002 calls.
namespace System.Windows.Interactivity
{
	public abstract class Behavior<T> : DependencyObject where T : DependencyObject
	{
		protected T AssociatedObject { get; private set; }

		public void Attach(DependencyObject dependencyObject)
		{
			AssociatedObject = (T)dependencyObject;
			OnAttached();
		}

		public void Detach()
		{
			OnDetaching();
			AssociatedObject = null;
		}

		protected virtual void OnAttached() { }

		protected virtual void OnDetaching() { }
	}

	public abstract class TriggerAction<T> : DependencyObject where T : DependencyObject
	{
		/// <summary>
		/// This stub never assigns AssociatedObject; the Blend SDK sets it when the action is
		/// attached to an element.
		/// </summary>
		protected T AssociatedObject { get; private set; }

		protected abstract void Invoke(object parameter);
	}

	public class EventTrigger : DependencyObject
	{
		public string EventName { get; set; }

		protected virtual string GetEventName() { return EventName; }
	}
}

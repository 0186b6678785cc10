using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace DordeZa.Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Attaches event triggers to an element in XAML.
    /// </summary>
    public static class Interaction
    {
        public static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction));

        public static TriggerCollection GetTriggers(DependencyObject element)
        {
            if (!(element.GetValue(TriggersProperty) is TriggerCollection triggers))
            {
                triggers = new TriggerCollection(element);
                element.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    public class TriggerCollection : Collection<EventTrigger>
    {
        private readonly DependencyObject _owner;

        internal TriggerCollection(DependencyObject owner) { _owner = owner; }

        protected override void InsertItem(int index, EventTrigger item)
        {
            base.InsertItem(index, item);
            item.Attach(_owner);
        }
    }

    /// <summary>
    /// Raises Fired each time the element it is attached to raises the event named EventName.
    /// </summary>
    public class EventTrigger : DependencyObject
    {
        public string EventName { get; set; }

        public event EventHandler Fired;

        internal void Attach(DependencyObject owner)
        {
            var info = owner.GetType().GetEvent(EventName ?? "");
            if (info == null)
                return;
            var handler = Delegate.CreateDelegate(info.EventHandlerType, this, typeof(EventTrigger).GetMethod(nameof(OnEvent), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
            info.AddEventHandler(owner, handler);
        }

        private void OnEvent(object sender, EventArgs e) => Fired?.Invoke(sender, e);
    }
}

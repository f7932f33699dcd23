using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Behaviors
{
    /// <summary>
    /// Runs Command, with the event's arguments as its parameter, whenever the view raises the
    /// event named by EventName. It binds to the view's binding context.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        private View _associatedObject;
        private EventInfo _eventInfo;
        private Delegate _eventHandler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);

            _associatedObject = bindable;
            // A behavior does not take on the view's binding context. It is copied here and again
            // on each change; without this, a bound Command stays null.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;

            // EventName must be set before the behavior is attached. A name the view type lacks
            // throws here.
            _eventInfo = bindable.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{bindable.GetType().Name} has no event {EventName}.");
            // OnEvent is turned into a delegate of the event's own handler type, so any event
            // whose arguments derive from EventArgs can be used.
            _eventHandler = typeof(EventToCommandBehavior).GetTypeInfo()
                .GetDeclaredMethod(nameof(OnEvent))
                .CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(bindable, _eventHandler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // _eventInfo is still null if attaching threw before it was set, hence the null check.
            _eventInfo?.RemoveEventHandler(bindable, _eventHandler);
            bindable.BindingContextChanged -= OnBindingContextChanged;
            _associatedObject = null;

            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _associatedObject.BindingContext;
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            // The event arguments are passed both to CanExecute and to Execute.
            if (Command != null && Command.CanExecute(eventArgs))
            {
                Command.Execute(eventArgs);
            }
        }
    }
}

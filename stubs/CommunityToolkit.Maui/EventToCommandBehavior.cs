/*
 * Stand-in for CommunityToolkit.Maui's EventToCommandBehavior (the package is not served here):
 * when the named event of the view it is attached to fires, Command runs with CommandParameter
 * (or the event's arguments when no parameter is set). It takes the view's binding context, so
 * its bindings resolve against the view model.
 */
using System.Reflection;
using System.Windows.Input;

namespace CommunityToolkit.Maui.Behaviors
{
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior),
                propertyChanged: (b, o, n) => ((EventToCommandBehavior)b).Subscribe());

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        VisualElement? view;
        EventInfo? subscribedEvent;
        Delegate? handler;

        public string? EventName
        {
            get => (string?)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand? Command
        {
            get => (ICommand?)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object? CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            view = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            Subscribe();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            Unsubscribe();
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            view = null;
            base.OnDetachingFrom(bindable);
        }

        void OnViewBindingContextChanged(object? sender, EventArgs e) => BindingContext = view?.BindingContext;

        void Subscribe()
        {
            Unsubscribe();
            if (view is null || string.IsNullOrEmpty(EventName))
                return;
            subscribedEvent = view.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{nameof(EventToCommandBehavior)}: no event '{EventName}' on {view.GetType().Name}");
            handler = Delegate.CreateDelegate(subscribedEvent.EventHandlerType!, this,
                typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic)!);
            subscribedEvent.AddEventHandler(view, handler);
        }

        void Unsubscribe()
        {
            if (view is not null && subscribedEvent is not null && handler is not null)
                subscribedEvent.RemoveEventHandler(view, handler);
            subscribedEvent = null;
            handler = null;
        }

        void OnEvent(object? sender, object? eventArgs)
        {
            // The toolkit's behavior can pass the event arguments through an EventArgsConverter
            // before using them; this stub has no such property, so the arguments reach the
            // command as they are.
            object? parameter = CommandParameter ?? eventArgs;
            if (Command?.CanExecute(parameter) == true)
                Command.Execute(parameter);
        }
    }
}

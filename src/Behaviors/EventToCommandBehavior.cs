/*
 * Turns a view's event into a command call. On attach it finds the event named EventName on the
 * view's runtime type by reflection, builds a delegate of that event's handler type that points at
 * OnEvent, and subscribes it; on detach it unsubscribes. The behavior copies the view's binding
 * context and follows its changes, so a Command binding resolves against the same view model as
 * the view.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Behaviors
{
    /// <summary>Runs Command, with the event's arguments, when the view's event named EventName fires.</summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        View associatedView;
        EventInfo eventInfo;
        Delegate handler;

        public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            associatedView = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            // EventName is read only here, so changing it after the behavior is attached has no
            // effect.
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            // The delegate is bound to this instance. OnEvent fits any handler type whose
            // arguments are a sender and an EventArgs-derived object.
            handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent)));
            eventInfo.AddEventHandler(bindable, handler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            eventInfo.RemoveEventHandler(bindable, handler);
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            associatedView = null;
            base.OnDetachingFrom(bindable);
        }

        void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = associatedView.BindingContext;

        void OnEvent(object sender, EventArgs eventArgs)
        {
            // The event's arguments go to both CanExecute and Execute. With no Command, the event
            // does nothing.
            if (Command != null && Command.CanExecute(eventArgs))
                Command.Execute(eventArgs);
        }
    }
}

namespace Brarenix.Mobile.Core.Behaviors
{
    using System;
    using System.Reflection;
    using System.Windows.Input;
    using Xamarin.Forms;

    /// <summary>
    /// Runs a command when an event of the element fires, with the event's arguments passed through
    /// the converter. Its bindings follow the element's binding context.
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        /// <summary>
        /// The event's name.
        /// </summary>
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        /// <summary>
        /// The command to run.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        /// <summary>
        /// The converter of the event's arguments.
        /// </summary>
        public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(EventToCommandBehavior));

        private static readonly MethodInfo OnEventMethod = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));

        private EventInfo eventInfo;
        private Delegate eventHandler;

        /// <summary>
        /// Gets or sets the event's name.
        /// </summary>
        public string EventName
        {
            get => (string)this.GetValue(EventNameProperty);
            set => this.SetValue(EventNameProperty, value);
        }

        /// <summary>
        /// Gets or sets the command to run.
        /// </summary>
        public ICommand Command
        {
            get => (ICommand)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Gets or sets the converter of the event's arguments.
        /// </summary>
        public IValueConverter Converter
        {
            get => (IValueConverter)this.GetValue(ConverterProperty);
            set => this.SetValue(ConverterProperty, value);
        }

        /// <inheritdoc />
        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            this.BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += this.OnBindingContextChanged;
            this.eventInfo = bindable.GetType().GetRuntimeEvent(this.EventName);
            this.eventHandler = OnEventMethod.CreateDelegate(this.eventInfo.EventHandlerType, this);
            this.eventInfo.AddEventHandler(bindable, this.eventHandler);
        }

        /// <inheritdoc />
        protected override void OnDetachingFrom(VisualElement bindable)
        {
            this.eventInfo.RemoveEventHandler(bindable, this.eventHandler);
            bindable.BindingContextChanged -= this.OnBindingContextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            this.BindingContext = ((BindableObject)sender).BindingContext;
        }

        private void OnEvent(object sender, object eventArgs)
        {
            var parameter = this.Converter == null ? eventArgs : this.Converter.Convert(eventArgs, typeof(object), null, null);
            if (this.Command?.CanExecute(parameter) == true)
            {
                this.Command.Execute(parameter);
            }
        }
    }
}

namespace Brarenix.Mobile.Core
{
    using System;

    /// <summary>
    /// A value that is stepped between a minimum and a maximum.
    /// </summary>
    public class SliderViewModel<T> : ObservableObject
    {
        private readonly Func<T> defaultValue;
        private T selectedValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="SliderViewModel{T}"/> class at its default value.
        /// </summary>
        public SliderViewModel(T minValue, T maxValue, Func<T> defaultValue, Action<T> changed)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
            this.defaultValue = defaultValue;
            this.OnSelectedItemChanged = changed;
            this.selectedValue = defaultValue();
        }

        /// <summary>
        /// Gets the lowest value.
        /// </summary>
        public T MinValue { get; }

        /// <summary>
        /// Gets the highest value.
        /// </summary>
        public T MaxValue { get; }

        /// <summary>
        /// Gets or sets the action called with each new value.
        /// </summary>
        public Action<T> OnSelectedItemChanged { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public T SelectedValue
        {
            get => this.selectedValue;
            set
            {
                if (this.SetValue(ref this.selectedValue, value))
                {
                    this.OnSelectedItemChanged?.Invoke(value);
                }
            }
        }

        /// <summary>
        /// Sets the default value.
        /// </summary>
        public void Reset()
        {
            this.SelectedValue = this.defaultValue();
        }
    }
}

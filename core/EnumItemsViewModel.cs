namespace Brarenix.Mobile.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Brarenix.Mobile.Core.Extensions;

    /// <summary>
    /// The members of an enum for a picker, and the selected one.
    /// </summary>
    public class EnumItemsViewModel<T> : ObservableObject
        where T : struct, Enum
    {
        private readonly Func<T> current;
        private readonly Action<T> changed;
        private IList<EnumItemViewModel<T>> items;
        private EnumItemViewModel<T> selectedItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumItemsViewModel{T}"/> class.
        /// </summary>
        /// <param name="current">Gives the member to select on a reset.</param>
        /// <param name="changed">Called with the member that the user selects.</param>
        public EnumItemsViewModel(Func<T> current, Action<T> changed = null)
        {
            this.current = current;
            this.changed = changed;
            this.Reset();
        }

        /// <summary>
        /// Gets one item per member of the enum.
        /// </summary>
        public IList<EnumItemViewModel<T>> Items
        {
            get => this.items;
            private set => this.SetValue(ref this.items, value);
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public EnumItemViewModel<T> SelectedItem
        {
            get => this.selectedItem;
            set
            {
                if (this.SetValue(ref this.selectedItem, value) && value != null)
                {
                    this.OnPropertyChanged(nameof(this.SelectedValue));
                    this.changed?.Invoke(value.Value);
                }
            }
        }

        /// <summary>
        /// Gets the selected member.
        /// </summary>
        public T SelectedValue => this.SelectedItem.Value;

        /// <summary>
        /// Builds the items anew, so their texts follow the language, and selects the current member.
        /// </summary>
        public void Reset()
        {
            this.Items = Enum.GetValues(typeof(T)).Cast<T>().Select(value => new EnumItemViewModel<T>(value)).ToList();
            this.SetValueOrDefault(this.current());
        }
    }
}

namespace Brarenix.Mobile.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A fixed list of values for a picker, and the selected one.
    /// </summary>
    public class CollectionItemsViewModel<T> : ObservableObject
    {
        private readonly Func<T> defaultValue;
        private T selectedItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionItemsViewModel{T}"/> class at its default value.
        /// </summary>
        public CollectionItemsViewModel(Func<T> defaultValue, Func<IEnumerable<T>> items)
        {
            this.defaultValue = defaultValue;
            this.Items = items().ToList();
            this.selectedItem = defaultValue();
        }

        /// <summary>
        /// Gets the values to choose from.
        /// </summary>
        public IList<T> Items { get; }

        /// <summary>
        /// Gets or sets the selected value.
        /// </summary>
        public T SelectedItem
        {
            get => this.selectedItem;
            set => this.SetValue(ref this.selectedItem, value);
        }

        /// <summary>
        /// Selects the default value.
        /// </summary>
        public void Reset()
        {
            this.SelectedItem = this.defaultValue();
        }
    }
}

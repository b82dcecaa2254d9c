namespace Brarenix.Mobile.Core
{
    using System;

    /// <summary>
    /// One member of an enum, as a picker shows it.
    /// </summary>
    public class EnumItemViewModel<T>
        where T : struct, Enum
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumItemViewModel{T}"/> class.
        /// </summary>
        public EnumItemViewModel(T value)
        {
            this.Value = value;
            this.DisplayName = $"{typeof(T).Name}_{value}";
        }

        /// <summary>
        /// Gets the resource key of the member's text, "{Enum}_{Member}".
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Gets the member.
        /// </summary>
        public T Value { get; }
    }
}

namespace Brarenix.Mobile.Core.Extensions
{
    using System;
    using System.Linq;

    /// <summary>
    /// Selection helpers of <see cref="EnumItemsViewModel{T}"/>.
    /// </summary>
    public static class EnumItemsViewModelExtensions
    {
        /// <summary>
        /// Selects the item of the value, or the first item where the enum does not define the value.
        /// </summary>
        public static void SetValueOrDefault<T>(this EnumItemsViewModel<T> viewModel, T value)
            where T : struct, Enum
        {
            viewModel.SelectedItem = viewModel.Items.FirstOrDefault(item => item.Value.Equals(value)) ?? viewModel.Items.First();
        }
    }
}

namespace Brarenix.Mobile.Core.Helpers
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Helpers of observable collections.
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Puts the items in their order, moving each one that is out of place.
        /// </summary>
        public static void Sort<T>(this ObservableCollection<T> collection)
            where T : IComparable<T>
        {
            var sorted = collection.OrderBy(item => item).ToList();
            for (var index = 0; index < sorted.Count; index++)
            {
                var oldIndex = collection.IndexOf(sorted[index]);
                if (oldIndex != index)
                {
                    collection.Move(oldIndex, index);
                }
            }
        }
    }
}

// Stands in for the phone: one row of a list as the phone's list renderer shows it.
namespace Brarenix.Mobile.BTReader.Host
{
    using Xamarin.Forms;

    /// <summary>
    /// A row of a <see cref="ListView"/> on screen: its place in the list and the cell built for it.
    /// </summary>
    public class ListRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListRow"/> class.
        /// </summary>
        public ListRow(ListView listView, int index, Cell cell)
        {
            this.ListView = listView;
            this.Index = index;
            this.Cell = cell;
        }

        /// <summary>
        /// Gets the list that shows the row.
        /// </summary>
        public ListView ListView { get; }

        /// <summary>
        /// Gets the row's index in the list's items.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// Gets the cell built from the list's item template for the row's item.
        /// </summary>
        public Cell Cell { get; }
    }
}

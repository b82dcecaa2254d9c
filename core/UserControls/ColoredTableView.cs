namespace Brarenix.Mobile.Core.UserControls
{
    using Xamarin.Forms;

    /// <summary>
    /// A table whose section titles take a colour and an alignment.
    /// </summary>
    public class ColoredTableView : TableView
    {
        /// <summary>
        /// The colour of the section titles.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ColoredTableView), Color.Default);

        /// <summary>
        /// The alignment of the section titles.
        /// </summary>
        public static readonly BindableProperty TextAlignmentProperty = BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(ColoredTableView), TextAlignment.Start);

        /// <summary>
        /// Gets or sets the colour of the section titles.
        /// </summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the alignment of the section titles.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get => (TextAlignment)this.GetValue(TextAlignmentProperty);
            set => this.SetValue(TextAlignmentProperty, value);
        }
    }
}

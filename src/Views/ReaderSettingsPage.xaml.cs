/*
 * Code-behind for a settings page whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReaderSettingsPage : ContentPage
    {
        #region Constructors

        public ReaderSettingsPage()
        {
            // Builds the XAML-defined controls; named elements stay null until this call returns.
            InitializeComponent();
        }
        #endregion
    }
}

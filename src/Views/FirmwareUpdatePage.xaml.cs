/*
 * Code-behind for a XAML page compiled ahead of time; it only builds its controls from the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Brarenix.Mobile.BTReader.ViewModels;

namespace Brarenix.Mobile.BTReader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FirmwareUpdatePage : ContentPage
    {
        /// <summary>
        /// Ctor for the FirmwareUpdate page
        /// </summary>
        public FirmwareUpdatePage()
        {
            // Builds the page's elements from the compiled XAML, so named elements exist only
            // after this call.
            InitializeComponent();
        }
    }
}

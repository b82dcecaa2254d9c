/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML loaded in the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordSettingsPage : ContentPage
    {
        public PasswordSettingsPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the back press unhandled, so the platform's default back
            // navigation runs without consulting the base handler.
            return false;
        }
    }
}

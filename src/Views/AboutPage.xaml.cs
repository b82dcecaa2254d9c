/*
 * Page code-behind whose constructor only builds the layout declared in its compiled XAML.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage(  )
        {
			// Creates the XAML-declared controls; without this call the page shows nothing.
			InitializeComponent();
		}
    }
}

/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EULAPage : Xamarin.Forms.ContentPage {
        public EULAPage() {
            // Builds the controls declared in the matching XAML markup.
            InitializeComponent();
        }
    }
}

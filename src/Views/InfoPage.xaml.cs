/*
 * Code-behind for a XAML-compiled content page; its constructor only loads the markup and adds no
 * logic.
 */
using Brarenix.Mobile.BTReader.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPage : ContentPage
    {
        public InfoPage()
        {
            InitializeComponent();
        }
    }
}

/*
 * Page code-behind that only loads its XAML-defined layout, compiled at build time.
 */
using Brarenix.Mobile.BTReader.ViewModels;
using Brarenix.Mobile.Core.UserControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPage : ContentPage
    {
        public HelpPage()
        {
            // Must run before any element named in the XAML is touched.
            InitializeComponent();
        }
    }
}

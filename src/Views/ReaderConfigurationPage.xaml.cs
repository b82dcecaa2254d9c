using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReaderConfigurationPage : ContentPage
    {
        /// <summary>
        /// The page sets no BindingContext; the caller assigns its ReaderConfigurationViewModel.
        /// </summary>
        public ReaderConfigurationPage()
        {
            InitializeComponent();
        }
    }
}

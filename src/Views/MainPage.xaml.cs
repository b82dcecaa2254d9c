/*
 * Code-behind for the master-detail root page, linking the menu's view model to the page's menu
 * pane.
 */
using Brarenix.Mobile.BTReader.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : MasterDetailPage
    {
        public MainPage()
        {
			InitializeComponent();
			(MenuPage.BindingContext as MenuPageViewModel).HideMenu = (b) => {
				IsPresented = b;
			};
		}
	}

}

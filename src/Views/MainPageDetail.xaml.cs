/*
 * Code-behind for a Xamarin.Forms content page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainPageDetail : ContentPage
	{
		public MainPageDetail ()
		{
			// Builds the controls declared in XAML; they are unavailable before this call.
			InitializeComponent ();
		}
	}
}

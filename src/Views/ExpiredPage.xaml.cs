/*
 * A Xamarin.Forms page whose content is declared in its XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class ExpiredPage : ContentPage
   {
      /// <summary>
      /// Page constructor
      /// </summary>
      public ExpiredPage()
      {
         // Builds the page's XAML-declared controls, so it must run before they are used.
         InitializeComponent();
      }
   }
}

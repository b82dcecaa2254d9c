/*
 * Registers DialogService with Xamarin.Forms' DependencyService and routes alerts and page
 * navigation through one INavigation. Each call reads Application.Current.MainPage again, so a
 * main page replaced at run time is used at once.
 */
[assembly: Xamarin.Forms.Dependency(typeof(Brarenix.Mobile.Core.Services.DialogService))]

namespace Brarenix.Mobile.Core.Services
{
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// Works on the navigation page that is the main page's detail, or on the main page itself.
    /// </summary>
    public class DialogService : IDialogService
    {
        private static INavigation Navigation
        {
            get
            {
                var mainPage = Application.Current.MainPage;
                // When the main page is not a MasterDetailPage, or its Detail is null, the main
                // page's own navigation is used.
                return ((mainPage as MasterDetailPage)?.Detail ?? mainPage).Navigation;
            }
        }

        /// <inheritdoc />
        public Task DisplayAlertAsync(string title, string message, string cancel)
        {
            // The alert comes from the top page of that stack; an empty stack falls back to the
            // main page.
            var page = Navigation.NavigationStack.LastOrDefault() ?? Application.Current.MainPage;
            return page.DisplayAlert(title, message, cancel);
        }

        /// <inheritdoc />
        public Task PushAsync(Page page, bool animated = true)
        {
            return Navigation.PushAsync(page, animated);
        }

        /// <inheritdoc />
        public Task PopAsync(bool animated = true)
        {
            return Navigation.PopAsync(animated);
        }

        /// <inheritdoc />
        public Task PopToRootAsync(bool animated = true)
        {
            return Navigation.PopToRootAsync(animated);
        }

        /// <inheritdoc />
        public void RemovePage(Page page)
        {
            Navigation.RemovePage(page);
        }
    }
}

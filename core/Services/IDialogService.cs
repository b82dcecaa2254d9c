namespace Brarenix.Mobile.Core.Services
{
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// Shows alerts and moves between the app's pages.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Shows an alert with one button and completes when it is closed.
        /// </summary>
        Task DisplayAlertAsync(string title, string message, string cancel);

        /// <summary>
        /// Shows the page on top of the current one.
        /// </summary>
        Task PushAsync(Page page, bool animated = true);

        /// <summary>
        /// Goes back one page.
        /// </summary>
        Task PopAsync(bool animated = true);

        /// <summary>
        /// Goes back to the first page.
        /// </summary>
        Task PopToRootAsync(bool animated = true);

        /// <summary>
        /// Takes a page out of the stack without showing another.
        /// </summary>
        void RemovePage(Page page);
    }
}

namespace Brarenix.Mobile.Core.Services
{
    using Brarenix.Mobile.Core.Utilites;

    /// <summary>
    /// Shows short messages over the app (the platform's HUD).
    /// </summary>
    public interface IToastNotifier
    {
        /// <summary>
        /// Shows a message with a progress (-1 for none) until the timeout in milliseconds (-1 for none).
        /// </summary>
        void Show(string status, float progress = -1, ToastMaskType maskType = ToastMaskType.None, double timeout = -1);

        /// <summary>
        /// Shows a success message for the given milliseconds.
        /// </summary>
        void ShowSuccessWithStatus(string status, double timeout);

        /// <summary>
        /// Shows an error message for the given milliseconds.
        /// </summary>
        void ShowErrorWithStatus(string status, double timeout);
    }
}

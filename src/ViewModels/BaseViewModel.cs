using System.Windows.Input;
using Brarenix.Mobile.Core;
using Brarenix.Mobile.Core.L10N;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
    /// <summary>
    /// Base of the app's view models: change notification, the localized texts and the page's
    /// appearing and disappearing.
    /// </summary>
    public class BaseViewModel : ObservableObject
    {
        #region Fields

        private ICommand appearingCommand;
        private ICommand disappearingCommand;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Gets the app's texts in the current language, by resource key.
        /// </summary>
        public ResourceLocalizer LocalizedStrings => LocalizationManager.Instance.ResourceLocalizer;

        /// <summary>
        /// Gets the command that the page runs when it appears.
        /// </summary>
        public ICommand AppearingCommand => appearingCommand ?? (appearingCommand = new Command(OnAppearing));

        /// <summary>
        /// Gets the command that the page runs when it disappears.
        /// </summary>
        public ICommand DisappearingCommand => disappearingCommand ?? (disappearingCommand = new Command(OnDisappearing));

        #endregion Public Properties

        #region Protected Members

        /// <summary>
        /// Gets whether the page is on screen.
        /// </summary>
        protected bool IsActive { get; private set; }

        /// <summary>
        /// Called when the page appears.
        /// </summary>
        protected virtual void OnAppearing()
        {
            IsActive = true;
        }

        /// <summary>
        /// Called when the page disappears.
        /// </summary>
        protected virtual void OnDisappearing()
        {
            IsActive = false;
        }

        #endregion Protected Members
    }
}

/*
 * Side-menu view model with four fixed items, each pairing a resource-key name with a page type.
 * Choosing an item creates an instance of that type, hides the menu through HideMenu, pops to the
 * root page and pushes the new page. Every item refreshes itself when the culture changes.
 */
using Brarenix.Mobile.Core.Helpers;
using Brarenix.Mobile.Core.L10N;
using Brarenix.Mobile.Core.Model;
using Brarenix.Mobile.Core.Services;
using Brarenix.Mobile.BTReader.Resources;
using Brarenix.Mobile.BTReader.Views;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace Brarenix.Mobile.BTReader.ViewModels
{
	public class MenuPageViewModel : BaseViewModel
    {
		private MainPageMenuItem selectedMenuItem;

		#region Public Properties
		public MainPageMenuItem SelectedMenuItem
		{
			get => selectedMenuItem;
			set => SetValue(ref selectedMenuItem, value);
		}

		public ObservableCollection<MainPageMenuItem> MenuItems { get; set; }
		public ICommand MenuSelectedCommand { get; }
		#endregion Public Properties

		#region Private Properties
		private IDialogService DialogService { get; set; }
		#endregion Private Properties

		#region Public Properties
		public Action<bool> HideMenu { get; set; }
		#endregion Public Properties

		#region Constructor
		public MenuPageViewModel()
        {
			DialogService = DependencyService.Get<IDialogService>();

			MenuSelectedCommand = new Command<MainPageMenuItem>(async (item) => 
			{
				// Cleared before any early return, so no item stays selected whatever happens
				// next.
				SelectedMenuItem = null;
				if (item?.TargetType == null) return;

				// The type needs a public parameterless constructor; types that are not a Page are
				// ignored.
				if ( !(Activator.CreateInstance(item.TargetType) is Page page)) return;
				HideMenu?.Invoke(false);
				await DialogService.PopToRootAsync();
				await DialogService.PushAsync(page);
			});

			MenuItems = new ObservableCollection<MainPageMenuItem>(new[]
			{
				new MainPageMenuItem(nameof(AppResources.Info),     typeof(InfoPage)),           	
                new MainPageMenuItem(nameof(AppResources.Settings), typeof(SettingsPage)),        	
                new MainPageMenuItem(nameof(AppResources.About),    typeof(AboutPage)),
                new MainPageMenuItem(nameof(AppResources.HelpAndFeedback), typeof(HelpPage)),
			});

			// LocalizationManager.Instance holds this handler, so the view model stays referenced
			// for as long as that instance does.
			LocalizationManager.Instance.CultureChanged += (s,e) => 
			{
				foreach (var item in MenuItems)
				{
					item.Refresh();
				}
			};
		}
        #endregion Constructor
    }
}

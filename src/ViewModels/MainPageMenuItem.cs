using System;

namespace Brarenix.Mobile.BTReader.ViewModels
{
	/// <summary>
	/// An entry of the menu: the resource key of its title and the page that it opens.
	/// </summary>
	public class MainPageMenuItem : BaseViewModel
	{
		public MainPageMenuItem(string title, Type targetType)
		{
			Title = title;
			TargetType = targetType;
		}

		/// <summary>
		/// Gets the resource key of the title.
		/// </summary>
		public string Title { get; }

		/// <summary>
		/// Gets the type of the page that the entry opens.
		/// </summary>
		public Type TargetType { get; }

		/// <summary>
		/// Makes the bound title read its text again, after a change of language.
		/// </summary>
		public void Refresh()
		{
			OnPropertyChanged(nameof(Title));
		}
	}
}

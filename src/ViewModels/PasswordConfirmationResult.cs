using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.ViewModels
{
	/// <summary>
	/// Identifies the type of result that finished the password confirmation.
	/// </summary>
	public enum PasswordConfirmationResult
	{
		/// <summary>
		/// The confirmation result is unknown (neither canceled, nor confirmed) and the confirmation is still in progress.
		/// </summary>
		Unknown,

		/// <summary>
		/// The password confirmation has been canceled.
		/// </summary>
		Canceled,

		/// <summary>
		/// The password has been successfully confirmed.
		/// </summary>
		Confirmed
	}
}

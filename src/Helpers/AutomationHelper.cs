/*
 * Returns null for any resource dictionary passed in.
 */
using Xamarin.Forms;

namespace Brarenix.Mobile.BTReader.Helpers
{
	public static class AutomationHelper
	{
		public static TableSection GetAutomationTableSection( ResourceDictionary Resources )
		{
			return null;
		}
	}
}

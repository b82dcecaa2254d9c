/*
 * Builds the settings page from compiled XAML, then appends an automation section from the page's
 * resources when one is returned.
 */
using Xamarin.Forms.Xaml;

namespace Brarenix.Mobile.BTReader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage 
    {
        public SettingsPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which loads Resources and tblSettings from the
            // XAML.
            var automationSection = Helpers.AutomationHelper.GetAutomationTableSection(this.Resources);
            if (automationSection != null)
            {
                tblSettings.Root.Add(automationSection);
            }
        }
    }
}

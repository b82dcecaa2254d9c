namespace Brarenix.Mobile.Core.UserControls
{
    using Xamarin.Forms;

    /// <summary>
    /// The app's button; App.xaml gives it the app's colours and dims it while it is disabled.
    /// </summary>
    public class AnimatedButton : Button
    {
    }
}

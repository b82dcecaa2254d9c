namespace Brarenix.Mobile.Core.Util
{
    /// <summary>
    /// Names of the analytics events.
    /// </summary>
    public static class AnalyticsKeys
    {
        /// <summary>
        /// Events of the app's life cycle.
        /// </summary>
        public static class App
        {
            /// <summary>
            /// The app started.
            /// </summary>
            public const string Start = "App.Start";

            /// <summary>
            /// The app went to the background.
            /// </summary>
            public const string Sleep = "App.Sleep";

            /// <summary>
            /// The app came back from the background.
            /// </summary>
            public const string Resume = "App.Resume";
        }

        /// <summary>
        /// Events of the Bluetooth screens.
        /// </summary>
        public static class BLE
        {
            /// <summary>
            /// Events of the licence agreement.
            /// </summary>
            public static class EULA
            {
                /// <summary>
                /// The agreement was shown.
                /// </summary>
                public const string Show = "BLE.EULA.Show";

                /// <summary>
                /// The user agreed.
                /// </summary>
                public const string Agree = "BLE.EULA.Agree";

                /// <summary>
                /// The user disagreed.
                /// </summary>
                public const string Disagree = "BLE.EULA.Disagree";

                /// <summary>
                /// The user toggled the switch that says the terms were read.
                /// </summary>
                public const string Toggle = "BLE.EULA.Toggle";
            }
        }
    }
}

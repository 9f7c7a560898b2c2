namespace DanaToAmoozyar2.Properties
{
    /// <summary>The program's settings; the defaults are the values under which its jobs run.</summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>The caption of the "all" row of a list.</summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("همه")]
        public string ALLSelect
        {
            get { return (string)this["ALLSelect"]; }
        }

        /// <summary>Whether the wizard goes on to the transfer by itself once the conversion ends.</summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ContinueEx
        {
            get { return (bool)this["ContinueEx"]; }
        }

        /// <summary>Whether the main form's one-click conversion runs when its button is clicked.</summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ConvertEnabled
        {
            get { return (bool)this["ConvertEnabled"]; }
        }

        /// <summary>The serial of the Amoozyar grade that the one-click conversion creates its levels in.</summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public string DanaAccountID
        {
            get { return (string)this["DanaAccountID"]; }
        }

        /// <summary>The password that the first page offers for the server until one is saved.</summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("123456")]
        public string DefaultPassword
        {
            get { return (string)this["DefaultPassword"]; }
        }

        /// <summary>Whether the main form closes (and the updater starts) once the one-click conversion ends.</summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ExitOnFinish
        {
            get { return (bool)this["ExitOnFinish"]; }
        }
    }
}

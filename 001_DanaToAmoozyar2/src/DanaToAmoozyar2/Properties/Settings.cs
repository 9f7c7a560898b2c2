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
    }
}

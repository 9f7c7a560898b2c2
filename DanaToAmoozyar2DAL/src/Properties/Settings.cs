namespace DanaToAmoozyar2DAL.Properties
{
    /// <summary>
    /// The connection-string templates that GeneralDAL decrypts and fills with the server, user,
    /// password and work database that the wizard sets.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("J0btxlDn4R+BQb1mmkG6En1disTAfKAkflobkZsdbTqOvOFwhH9e0B5Ov/n0wknPeB2nnPRboTL2yWVSKCVU45xy1lUFKuRAZ3nU1hZnRy0g8voBo2lG4A==")]
        public string ConnectionSt
        {
            get { return ((string)(this["ConnectionSt"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("KRNRb7hcLxnLZssje2bDglDxGtrH1M2Vxe3P0FR734REwoAy1VDmwWW0PrD34sGophHmqDrTisLN1GwZIBiEMA==")]
        public string MasterCn
        {
            get { return ((string)(this["MasterCn"])); }
        }
    }
}

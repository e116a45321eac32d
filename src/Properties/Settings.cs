/*
 * Holds ten user-scoped settings, each stored under its own property name through the
 * ApplicationSettingsBase indexer and read back with a cast to string or int. Default is the one
 * shared instance, wrapped by Synchronized so that access to it is synchronized. Changes live only
 * in memory until Save is called, and Reload discards unsaved changes by reading the stored values
 * again; the tests rely on both.
 */
namespace RalvaTra.Properties
{
    using System.Configuration;

    /// <summary>
    /// The user's settings. The defaults are what a key validation would have saved
    /// for the practice's user; ResetData clears them when the key service refuses this PC.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default is the address the stub server listens on when it is given no port. A test
        /// sets this to port 1 so that a search request fails.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("http://127.0.0.1:8080/")]
        public string WebCallURL
        {
            get { return ((string)(this["WebCallURL"])); }
            set { this["WebCallURL"] = value; }
        }

        /// <summary>
        /// The stub server also answers the key page, so with both defaults a single local server
        /// plays both services.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("http://127.0.0.1:8080/")]
        public string KeyServiceURL
        {
            get { return ((string)(this["KeyServiceURL"])); }
            set { this["KeyServiceURL"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string strToken
        {
            get { return ((string)(this["strToken"])); }
            set { this["strToken"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("Main Office")]
        public string ServerName
        {
            get { return ((string)(this["ServerName"])); }
            set { this["ServerName"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("1.0.0.0")]
        public string BuildVersionNo
        {
            get { return ((string)(this["BuildVersionNo"])); }
            set { this["BuildVersionNo"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("jane.doe@practice.example")]
        public string UserEmail
        {
            get { return ((string)(this["UserEmail"])); }
            set { this["UserEmail"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("Jane Doe")]
        public string UserName
        {
            get { return ((string)(this["UserName"])); }
            set { this["UserName"] = value; }
        }

        /// <summary>
        /// 7 is the uid the tests send to the server. A test sets 99 to make the server answer
        /// unauthorized, and after the key service refuses it expects this to read back as 0.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("7")]
        public int UserID
        {
            get { return ((int)(this["UserID"])); }
            set { this["UserID"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("1")]
        public int AgencyID
        {
            get { return ((int)(this["AgencyID"])); }
            set { this["AgencyID"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("1")]
        public int UserRole
        {
            get { return ((int)(this["UserRole"])); }
            set { this["UserRole"] = value; }
        }
    }
}

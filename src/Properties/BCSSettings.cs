/*
 * Keeps three per-user values, each with a default, in the settings store of System.Configuration.
 * The main dialog shows them when it starts. The tests change them, call Save and Reload, and put
 * the earlier values back when they finish.
 */
using System.Configuration;

namespace BarcodeSwitch_Ini_Generator.Properties
{
    /// <summary>
    /// User settings kept from one run to the next.
    /// </summary>
    internal sealed class BCSSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so that access from several threads is
        /// locked; the cast is needed because Synchronized returns the base settings type.
        /// </summary>
        public static BCSSettings Default { get; } = (BCSSettings)Synchronized(new BCSSettings());

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoValidate
        {
            get { return (bool)this["AutoValidate"]; }
            set { this["AutoValidate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool MakeBackup
        {
            get { return (bool)this["MakeBackup"]; }
            set { this["MakeBackup"] = value; }
        }

        /// <summary>
        /// Empty by default; the main dialog shows this value in its customers folder box when it
        /// starts.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CustomersDirectory
        {
            get { return (string)this["CustomersDirectory"]; }
            set { this["CustomersDirectory"] = value; }
        }
    }
}

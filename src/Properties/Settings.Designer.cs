namespace SkypeSoho.Properties {

    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MP3Path {
            get {
                return ((string)(this["MP3Path"]));
            }
            set {
                this["MP3Path"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RecordingOn {
            get {
                return ((bool)(this["RecordingOn"]));
            }
            set {
                this["RecordingOn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point StartXYpos {
            get {
                return ((global::System.Drawing.Point)(this["StartXYpos"]));
            }
            set {
                this["StartXYpos"] = value;
            }
        }
    }
}

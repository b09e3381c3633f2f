namespace OutlookAddinFromAPI.Properties {
    using System.Configuration;
    using System.Diagnostics;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("api.securefiles.example")]
        public string server {
            get {
                return ((string)(this["server"]));
            }
            set {
                this["server"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("")]
        public string accessPoint {
            get {
                return ((string)(this["accessPoint"]));
            }
            set {
                this["accessPoint"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool askPwdForNonBP {
            get {
                return ((bool)(this["askPwdForNonBP"]));
            }
            set {
                this["askPwdForNonBP"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool mustCreateBP {
            get {
                return ((bool)(this["mustCreateBP"]));
            }
            set {
                this["mustCreateBP"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool alertNonBP {
            get {
                return ((bool)(this["alertNonBP"]));
            }
            set {
                this["alertNonBP"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool alertBigFiles {
            get {
                return ((bool)(this["alertBigFiles"]));
            }
            set {
                this["alertBigFiles"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool timeoutEnable {
            get {
                return ((bool)(this["timeoutEnable"]));
            }
            set {
                this["timeoutEnable"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("443")]
        public decimal port {
            get {
                return ((decimal)(this["port"]));
            }
            set {
                this["port"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("15")]
        public decimal timeoutDelay {
            get {
                return ((decimal)(this["timeoutDelay"]));
            }
            set {
                this["timeoutDelay"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool forbidDownloadPDF {
            get {
                return ((bool)(this["forbidDownloadPDF"]));
            }
            set {
                this["forbidDownloadPDF"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool forbidPrintPDF {
            get {
                return ((bool)(this["forbidPrintPDF"]));
            }
            set {
                this["forbidPrintPDF"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool showHDSWarning {
            get {
                return ((bool)(this["showHDSWarning"]));
            }
            set {
                this["showHDSWarning"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("")]
        public string lastUsername {
            get {
                return ((string)(this["lastUsername"]));
            }
            set {
                this["lastUsername"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool lastAuthByCertificate {
            get {
                return ((bool)(this["lastAuthByCertificate"]));
            }
            set {
                this["lastAuthByCertificate"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("")]
        public string lastUpdateWarn {
            get {
                return ((string)(this["lastUpdateWarn"]));
            }
            set {
                this["lastUpdateWarn"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int storageMode {
            get {
                return ((int)(this["storageMode"]));
            }
            set {
                this["storageMode"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool allowReply {
            get {
                return ((bool)(this["allowReply"]));
            }
            set {
                this["allowReply"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int contentStoreDelay {
            get {
                return ((int)(this["contentStoreDelay"]));
            }
            set {
                this["contentStoreDelay"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool zipContent {
            get {
                return ((bool)(this["zipContent"]));
            }
            set {
                this["zipContent"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int expireAlertDelay {
            get {
                return ((int)(this["expireAlertDelay"]));
            }
            set {
                this["expireAlertDelay"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int expireReminderDelay {
            get {
                return ((int)(this["expireReminderDelay"]));
            }
            set {
                this["expireReminderDelay"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool authOnStartup {
            get {
                return ((bool)(this["authOnStartup"]));
            }
            set {
                this["authOnStartup"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool canSavePassword {
            get {
                return ((bool)(this["canSavePassword"]));
            }
            set {
                this["canSavePassword"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("")]
        public string xmlData {
            get {
                return ((string)(this["xmlData"]));
            }
            set {
                this["xmlData"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int autoSetBlueFiles {
            get {
                return ((int)(this["autoSetBlueFiles"]));
            }
            set {
                this["autoSetBlueFiles"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool confirmAutoSetBlueFiles {
            get {
                return ((bool)(this["confirmAutoSetBlueFiles"]));
            }
            set {
                this["confirmAutoSetBlueFiles"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int autoSetBlueFilesServer {
            get {
                return ((int)(this["autoSetBlueFilesServer"]));
            }
            set {
                this["autoSetBlueFilesServer"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool activateLog {
            get {
                return ((bool)(this["activateLog"]));
            }
            set {
                this["activateLog"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("")]
        public string logPath {
            get {
                return ((string)(this["logPath"]));
            }
            set {
                this["logPath"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool lockServerStorageRule {
            get {
                return ((bool)(this["lockServerStorageRule"]));
            }
            set {
                this["lockServerStorageRule"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int serverStorageRule {
            get {
                return ((int)(this["serverStorageRule"]));
            }
            set {
                this["serverStorageRule"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool allowLinkOnly {
            get {
                return ((bool)(this["allowLinkOnly"]));
            }
            set {
                this["allowLinkOnly"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int contentProtection {
            get {
                return ((int)(this["contentProtection"]));
            }
            set {
                this["contentProtection"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int VersionSetup {
            get {
                return ((int)(this["VersionSetup"]));
            }
            set {
                this["VersionSetup"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool displaySaveDefaultWarning {
            get {
                return ((bool)(this["displaySaveDefaultWarning"]));
            }
            set {
                this["displaySaveDefaultWarning"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("")]
        public string excludedDomains {
            get {
                return ((string)(this["excludedDomains"]));
            }
            set {
                this["excludedDomains"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("False")]
        public bool lastAuthBySSO {
            get {
                return ((bool)(this["lastAuthBySSO"]));
            }
            set {
                this["lastAuthBySSO"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public long OverrideConfVersion {
            get {
                return ((long)(this["OverrideConfVersion"]));
            }
            set {
                this["OverrideConfVersion"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int setContentAckAuto {
            get {
                return ((int)(this["setContentAckAuto"]));
            }
            set {
                this["setContentAckAuto"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int confirmAutoSetBlueFilesServer {
            get {
                return ((int)(this["confirmAutoSetBlueFilesServer"]));
            }
            set {
                this["confirmAutoSetBlueFilesServer"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int maxStorageDelay {
            get {
                return ((int)(this["maxStorageDelay"]));
            }
            set {
                this["maxStorageDelay"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("0")]
        public int displayForceBlueFilesBannerServer {
            get {
                return ((int)(this["displayForceBlueFilesBannerServer"]));
            }
            set {
                this["displayForceBlueFilesBannerServer"] = value;
            }
        }
        
        [System.Configuration.UserScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("True")]
        public bool displayForceBlueFilesBanner {
            get {
                return ((bool)(this["displayForceBlueFilesBanner"]));
            }
            set {
                this["displayForceBlueFilesBanner"] = value;
            }
        }
    }
}

namespace Dratara.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UICultureName {
            get {
                return ((string)(this["UICultureName"]));
            }
            set {
                this["UICultureName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastAppVersion {
            get {
                return ((string)(this["LastAppVersion"]));
            }
            set {
                this["LastAppVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ResetLicense {
            get {
                return ((bool)(this["ResetLicense"]));
            }
            set {
                this["ResetLicense"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public int LicensingServerUDPPort {
            get {
                return ((int)(this["LicensingServerUDPPort"]));
            }
            set {
                this["LicensingServerUDPPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01 00:00:00")]
        public global::System.DateTime LicensingServerSessionTimeStamp {
            get {
                return ((global::System.DateTime)(this["LicensingServerSessionTimeStamp"]));
            }
            set {
                this["LicensingServerSessionTimeStamp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WorkStationHeartBeat {
            get {
                return ((bool)(this["WorkStationHeartBeat"]));
            }
            set {
                this["WorkStationHeartBeat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0000000")]
        public string WorkStationIdentifier {
            get {
                return ((string)(this["WorkStationIdentifier"]));
            }
            set {
                this["WorkStationIdentifier"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HWKey {
            get {
                return ((string)(this["HWKey"]));
            }
            set {
                this["HWKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FTDIComPortSerial {
            get {
                return ((string)(this["FTDIComPortSerial"]));
            }
            set {
                this["FTDIComPortSerial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte RestrictedLanguageCode {
            get {
                return ((byte)(this["RestrictedLanguageCode"]));
            }
            set {
                this["RestrictedLanguageCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstStart {
            get {
                return ((bool)(this["FirstStart"]));
            }
            set {
                this["FirstStart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecentFiles {
            get {
                return ((string)(this["RecentFiles"]));
            }
            set {
                this["RecentFiles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DirectPR602LCDSupport {
            get {
                return ((bool)(this["DirectPR602LCDSupport"]));
            }
            set {
                this["DirectPR602LCDSupport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoImportRCPEvents {
            get {
                return ((bool)(this["AutoImportRCPEvents"]));
            }
            set {
                this["AutoImportRCPEvents"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoImportRCPEventsFileName {
            get {
                return ((string)(this["AutoImportRCPEventsFileName"]));
            }
            set {
                this["AutoImportRCPEventsFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoImportRCPEventsOptions {
            get {
                return ((bool)(this["AutoImportRCPEventsOptions"]));
            }
            set {
                this["AutoImportRCPEventsOptions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CalcDateTimeMonth {
            get {
                return ((int)(this["CalcDateTimeMonth"]));
            }
            set {
                this["CalcDateTimeMonth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01 00:00:00")]
        public global::System.DateTime CalcDateTimePeriodBegin {
            get {
                return ((global::System.DateTime)(this["CalcDateTimePeriodBegin"]));
            }
            set {
                this["CalcDateTimePeriodBegin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-31 00:00:00")]
        public global::System.DateTime CalcDateTimePeriodEnd {
            get {
                return ((global::System.DateTime)(this["CalcDateTimePeriodEnd"]));
            }
            set {
                this["CalcDateTimePeriodEnd"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EvalDateExpired {
            get {
                return ((bool)(this["EvalDateExpired"]));
            }
            set {
                this["EvalDateExpired"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLogin {
            get {
                return ((string)(this["LastLogin"]));
            }
            set {
                this["LastLogin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ServerSMTP {
            get {
                return ((string)(this["ServerSMTP"]));
            }
            set {
                this["ServerSMTP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EmailSMTP {
            get {
                return ((string)(this["EmailSMTP"]));
            }
            set {
                this["EmailSMTP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginSMTP {
            get {
                return ((string)(this["LoginSMTP"]));
            }
            set {
                this["LoginSMTP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PasswordSMTP {
            get {
                return ((string)(this["PasswordSMTP"]));
            }
            set {
                this["PasswordSMTP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public string PortSMTP {
            get {
                return ((string)(this["PortSMTP"]));
            }
            set {
                this["PortSMTP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AuthSMTP {
            get {
                return ((bool)(this["AuthSMTP"]));
            }
            set {
                this["AuthSMTP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SendReportsToEmployees {
            get {
                return ((bool)(this["SendReportsToEmployees"]));
            }
            set {
                this["SendReportsToEmployees"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PersonalFunctionsKeyCode {
            get {
                return ((string)(this["PersonalFunctionsKeyCode"]));
            }
            set {
                this["PersonalFunctionsKeyCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportsDirectory {
            get {
                return ((string)(this["ReportsDirectory"]));
            }
            set {
                this["ReportsDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportsFileFormat {
            get {
                return ((string)(this["ReportsFileFormat"]));
            }
            set {
                this["ReportsFileFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportCenterSourceFileName {
            get {
                return ((string)(this["ReportCenterSourceFileName"]));
            }
            set {
                this["ReportCenterSourceFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SettingsKey {
            get {
                return ((string)(this["SettingsKey"]));
            }
            set {
                this["SettingsKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ArchiveControlNo {
            get {
                return ((int)(this["ArchiveControlNo"]));
            }
            set {
                this["ArchiveControlNo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NORUD")]
        public string RUD2Serial {
            get {
                return ((string)(this["RUD2Serial"]));
            }
            set {
                this["RUD2Serial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool System64Bit {
            get {
                return ((bool)(this["System64Bit"]));
            }
            set {
                this["System64Bit"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=pl\\keys.rta")]
        public string keysConnectionString {
            get {
                return ((string)(this["keysConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:1/RegisterRCPMaster2EvaluationService.asmx")]
        public string Dratara_TimeAndAttendance_pl_hostedwindows_dratara1_RegisterRCPMaster2EvaluationService {
            get {
                return ((string)(this["Dratara_TimeAndAttendance_pl_hostedwindows_dratara1_RegisterRCPMaster2EvaluationService"]));
            }
        }
    }
}

namespace Dratara.TimeAndAttendance.Properties {
    
    /// <summary>
    /// The name under which code in Dratara.TimeAndAttendance.* reaches the program's settings;
    /// it hands on the one store of Dratara.Properties.Settings.
    /// </summary>
    internal static class Settings {
        
        public static global::Dratara.Properties.Settings Default {
            get {
                return global::Dratara.Properties.Settings.Default;
            }
        }
    }
}

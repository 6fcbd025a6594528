#pragma warning disable CS1591

namespace ElneRex.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://distcalc.example/dcadmin/admin.asmx")]
        public string DcwsSampleCalcRoute_DCAdmin_OBVILIO {
            get {
                return ((string)(this["DcwsSampleCalcRoute_DCAdmin_OBVILIO"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://distcalc.example/gcws/gcservice.asmx")]
        public string DcwsSampleCalcRoute_GCService_BRAVEVIO {
            get {
                return ((string)(this["DcwsSampleCalcRoute_GCService_BRAVEVIO"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://distcalc.example/dcws/dcservice.asmx")]
        public string DcwsSampleCalcRoute_DCService_PRIVOTEC {
            get {
                return ((string)(this["DcwsSampleCalcRoute_DCService_PRIVOTEC"]));
            }
        }
    }
}
#pragma warning restore CS1591

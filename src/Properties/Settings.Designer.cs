namespace lorvimex.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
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
        public string m_lastUserName {
            get {
                return ((string)(this["m_lastUserName"]));
            }
            set {
                this["m_lastUserName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("102400")]
        public int m_maxUploadImageSize {
            get {
                return ((int)(this["m_maxUploadImageSize"]));
            }
            set {
                this["m_maxUploadImageSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_SearchGridFormHeight {
            get {
                return ((int)(this["m_SearchGridFormHeight"]));
            }
            set {
                this["m_SearchGridFormHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_SearchGridFormWidth {
            get {
                return ((int)(this["m_SearchGridFormWidth"]));
            }
            set {
                this["m_SearchGridFormWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_SearchGridFormSplitDist {
            get {
                return ((int)(this["m_SearchGridFormSplitDist"]));
            }
            set {
                this["m_SearchGridFormSplitDist"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_MyCompPersonLOVFormHeight {
            get {
                return ((int)(this["m_MyCompPersonLOVFormHeight"]));
            }
            set {
                this["m_MyCompPersonLOVFormHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_MyCompPersonLOVFormWidth {
            get {
                return ((int)(this["m_MyCompPersonLOVFormWidth"]));
            }
            set {
                this["m_MyCompPersonLOVFormWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_MyCompPersonGridFormHeight {
            get {
                return ((int)(this["m_MyCompPersonGridFormHeight"]));
            }
            set {
                this["m_MyCompPersonGridFormHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_MyCompPersonGridFormWidth {
            get {
                return ((int)(this["m_MyCompPersonGridFormWidth"]));
            }
            set {
                this["m_MyCompPersonGridFormWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_MyWorldMsgGridFormHeight {
            get {
                return ((int)(this["m_MyWorldMsgGridFormHeight"]));
            }
            set {
                this["m_MyWorldMsgGridFormHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_MyWorldMsgGridFormWidth {
            get {
                return ((int)(this["m_MyWorldMsgGridFormWidth"]));
            }
            set {
                this["m_MyWorldMsgGridFormWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_BrowseViewsFormHeight {
            get {
                return ((int)(this["m_BrowseViewsFormHeight"]));
            }
            set {
                this["m_BrowseViewsFormHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int m_BrowseViewsFormWidth {
            get {
                return ((int)(this["m_BrowseViewsFormWidth"]));
            }
            set {
                this["m_BrowseViewsFormWidth"] = value;
            }
        }
    }
}

using System.Runtime.CompilerServices;
using System.ComponentModel;
namespace PeldaRix.Properties
{
    [System.ComponentModel.LicenseProviderAttribute(typeof(Licensing2.AddInLicenseProvider))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance;

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("53.00463, -33.053907,2")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string defaultLocation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((string)(this[AppConstants.StringLookup.GetString(32754)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32754)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_BING_MAPS_KEY")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string BMKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return ((string)(this[AppConstants.StringLookup.GetString(32788)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32788)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MCKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return ((string)(this[AppConstants.StringLookup.GetString(32802)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32802)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string productKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return ((string)(this[AppConstants.StringLookup.GetString(32816)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32816)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SuppressDemoPopup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return ((bool)(this[AppConstants.StringLookup.GetString(32840)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32840)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SuppressWelcomepopup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return ((bool)(this[AppConstants.StringLookup.GetString(32878)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32878)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("demo")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return ((string)(this[AppConstants.StringLookup.GetString(32922)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32922)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Renewals
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return ((string)(this[AppConstants.StringLookup.GetString(32940)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32940)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LicenseDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return ((string)(this[AppConstants.StringLookup.GetString(32960)]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this[AppConstants.StringLookup.GetString(32960)] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
            LicenseManager.Validate(global::System.Type.GetTypeFromHandle(global::Properties.MetadataTokenResolver.GetTypeHandleFromToken(33554507)));
            Bootstrap.NoOpHelper.Prime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings()
        {
            Bootstrap.NoOpHelper.Prime();
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        }
    }
}

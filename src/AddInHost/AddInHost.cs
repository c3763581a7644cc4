/*
 * Holds static, process-wide references for an Excel add-in: the add-in instance, the application
 * factory and a ribbon collection built on first use. The add-in and factory setters each accept
 * one assignment and throw NotSupportedException on any later one. The factory must be set before
 * GetRibbonHost or GetRibbons is first called, because the ribbon collection is created from it.
 * Factory and GetRibbons just forward to the getter methods.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Office.Tools.Excel;

namespace AddInHost
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    [LicenseProviderAttribute(typeof(Licensing2.AddInLicenseProvider))]
    internal sealed partial class AddInHost
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private AddInHost()
        {
            // LicenseManager.Validate throws a LicenseException when the provider named in the
            // class attribute grants no licence, so construction stops before Prime runs.
            System.ComponentModel.LicenseManager.Validate(System.Type.GetTypeFromHandle(Properties.MetadataTokenResolver.GetTypeHandleFromToken(33554448)));
            Bootstrap.NoOpHelper.Prime();
        }

        internal static PeldaRix.ThisAddIn ThisAddIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return thisAddIn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null while the field is unset leaves it null, so a later set still
                // succeeds.
                if (thisAddIn == null)
                {
                    thisAddIn = value;
                    return;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::Microsoft.Office.Tools.Excel.ApplicationFactory GetApplicationFactory()
        {
            return applicationFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetApplicationFactory(global::Microsoft.Office.Tools.Excel.ApplicationFactory value)
        {
            if (applicationFactory == null)
            {
                applicationFactory = value;
                return;
            }
            else
            {
                throw new System.NotSupportedException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::PeldaRix.ThisRibbonCollection GetRibbonHost()
        {
            // The collection is created once, on first request, from the factory's ribbon factory,
            // and reused afterwards; if applicationFactory is still null here, the call throws.
            if ((ribbonHost == null))
            {
                ribbonHost = new global::PeldaRix.ThisRibbonCollection(applicationFactory.GetRibbonFactory());
            }
            return ribbonHost;
        }

        private static PeldaRix.ThisAddIn thisAddIn;
        private static global::Microsoft.Office.Tools.Excel.ApplicationFactory applicationFactory;
        private static global::PeldaRix.ThisRibbonCollection ribbonHost;

        internal static global::Microsoft.Office.Tools.Excel.ApplicationFactory Factory
        {
            get { return GetApplicationFactory(); }
        }

        internal static global::PeldaRix.ThisRibbonCollection GetRibbons()
        {
            return GetRibbonHost();
        }
    }
}

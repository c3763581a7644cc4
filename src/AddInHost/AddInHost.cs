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
            // Validation runs first, so if no valid licence is granted, LicenseManager throws and
            // construction stops before Prime is reached.
            System.ComponentModel.LicenseManager.Validate(System.Type.GetTypeFromHandle(Properties.MetadataTokenResolver.GetTypeHandleFromToken(33554448)));
            Bootstrap.NoOpHelper.Prime();
        }

        internal static PeldaRix.ThisAddIn ThisAddIn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SHCACjH3fi;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Set-once rule: a second assignment throws NotSupportedException, while assigning
                // null leaves the slot empty so a later set still succeeds.
                if (SHCACjH3fi == null)
                {
                    SHCACjH3fi = value;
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
            return uBhAnUdphW;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetApplicationFactory(global::Microsoft.Office.Tools.Excel.ApplicationFactory value)
        {
            // Same set-once rule as ThisAddIn.
            if (uBhAnUdphW == null)
            {
                uBhAnUdphW = value;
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
            // Built on first call and then reused; SetApplicationFactory must have run first,
            // since the factory supplies the ribbon factory.
            if ((pfsA1sWNQE == null))
            {
                pfsA1sWNQE = new global::PeldaRix.ThisRibbonCollection(uBhAnUdphW.GetRibbonFactory());
            }
            return pfsA1sWNQE;
        }

        private static PeldaRix.ThisAddIn SHCACjH3fi;
        private static global::Microsoft.Office.Tools.Excel.ApplicationFactory uBhAnUdphW;
        private static global::PeldaRix.ThisRibbonCollection pfsA1sWNQE;

        internal static global::Microsoft.Office.Tools.Excel.ApplicationFactory Factory
        {
            get { return GetApplicationFactory(); }
        }

        internal static global::Microsoft.Office.Tools.Excel.ApplicationFactory YT9AigLxEh()
        {
            return GetApplicationFactory();
        }

        internal static global::PeldaRix.ThisRibbonCollection GetRibbons()
        {
            return GetRibbonHost();
        }

        internal static global::PeldaRix.ThisRibbonCollection qpAAk15wGf()
        {
            return GetRibbonHost();
        }
    }
}

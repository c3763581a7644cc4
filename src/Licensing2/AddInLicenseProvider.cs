using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Licensing2
{
    /// <summary>
    /// The licence provider of the add-in's classes: LicenseManager grants a licence when the
    /// add-in is licensed, or at design time.
    /// </summary>
    public class AddInLicenseProvider : LicenseProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLicensed()
        {
            return PeldaRix.EvrovoLicensing.isLicensed();
        }

        /// <summary>
        /// Grants when IsLicensed() is true or the context is design time; otherwise throws
        /// LicenseException when exceptions are allowed, else returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // Design time is tested first, so a designer or a test's design-time context does
            // not read the licence file.
            if (context.UsageMode == LicenseUsageMode.Designtime || IsLicensed())
            {
                return new AddInLicense(type.FullName);
            }
            if (allowExceptions)
            {
                throw new LicenseException(type);
            }
            return null;
        }

        /// <summary>
        /// The licence granted: it holds only the licensed type's name and no resources.
        /// </summary>
        private sealed class AddInLicense : License
        {
            private readonly string licenseKey;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public AddInLicense(string licenseKey)
            {
                this.licenseKey = licenseKey;
            }

            public override string LicenseKey
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return licenseKey;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Dispose()
            {
            }
        }
    }
}

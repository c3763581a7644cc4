/*
 * Converts a grid easting and northing in metres into latitude and longitude in degrees using an
 * inverse transverse Mercator series. It first finds by iteration the latitude phi whose
 * meridional arc M matches the northing offset. It then evaluates series in the easting offset to
 * correct phi and to build the longitude. Both classes call LicenseManager.Validate in their
 * constructors, which throws a LicenseException when no license is granted.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PeldaRix
{
    [LicenseProvider(typeof(Licensing2.AddInLicenseProvider))]
    public class LatLonConversions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LatLonConversions()
        {
            // The constructor is private, so ConvertOSToLatLon is only ever used statically and
            // this check never runs from outside the class.
            LicenseManager.Validate(typeof(LatLonConversions));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LatLon ConvertOSToLatLon(double E, double N)
        {
            double phi = 0, M, nu, rho, eta2, VII, VIII, IX, X, XI, XII, XIIA, E_prime_Prime;
            double lat, lon;
            
            // The first guess for phi in radians is the northing offset divided by the radius
            // constant, added to the base latitude 0.855211333.
            phi = ((N - -100000) / (6375020.48290224)) + 0.855211333;

            // M is the meridional arc from the base latitude to phi, written as a series in (phi -
            // 0.855211333) and (phi + 0.855211333).
            M = 6353722.49239479 * (((1 + 0.0016767256884051883) * (phi - 0.855211333)) - (0.005028069117909165 * Math.Sin(phi - 0.855211333) * Math.Cos(phi + 0.855211333)) + (5.258157119912595e-6 * Math.Sin(2 * (phi - 0.855211333)) * Math.Cos(2 * (phi + 0.855211333))) - (6.8315010393431106e-9 * Math.Sin(3 * (phi - 0.855211333)) * Math.Cos(3 * (phi + 0.855211333))));


            // Each pass adds the remaining arc residual, divided by the radius, to phi. The loop
            // ends once the residual drops below 0.01, including when it turns negative.
            while (N - -100000 - M >= 0.01)
            {
                phi = (((N - -100000 - M) / (6375020.48290224))) + phi;
                M = 6353722.49239479 * (((1 + 0.0016767256884051883) * (phi - 0.855211333)) - (0.005028069117909165 * Math.Sin(phi - 0.855211333) * Math.Cos(phi + 0.855211333)) + (5.258157119912595e-6 * Math.Sin(2 * (phi - 0.855211333)) * Math.Cos(2 * (phi + 0.855211333))) - (6.8315010393431106e-9 * Math.Sin(3 * (phi - 0.855211333)) * Math.Cos(3 * (phi + 0.855211333))));
            }

            //Precaculate stuff

            nu = 6375020.48290224 * Math.Pow((1 - (0.006670539761597394 * Math.Sin(phi) * Math.Sin(phi))), -0.5);
            // nu and rho are the two radii of curvature at the converged phi, and eta2 is derived
            // from their ratio.
            rho = 6375020.48290224 * Math.Pow((1 - 0.006670539761597394 * Math.Sin(phi) * Math.Sin(phi)), -1.5) * (1 - 0.006670539761597394);
            eta2 = nu / rho - 1;
            // VII to IX are the latitude coefficients and X to XIIA are the longitude
            // coefficients, all computed from the final phi.
            VII = Math.Tan(phi) / (2 * rho * nu);
            VIII = Math.Tan(phi) / (24 * rho * nu * nu * nu) * (5 + (3 * Math.Tan(phi) * Math.Tan(phi)) + eta2 - 9 * Math.Tan(phi) * Math.Tan(phi) * eta2);
            IX = Math.Tan(phi) / (720 * rho * Math.Pow(nu, 5)) * (61 + 90 * Math.Tan(phi) * Math.Tan(phi) + 45 * Math.Pow(Math.Tan(phi), 4));

            X = 1 / Math.Cos(phi) / nu;
            XI = (1 / Math.Cos(phi)) / (6 * Math.Pow(nu, 3)) * (nu / rho + 2 * Math.Pow(Math.Tan(phi), 2));

            XII = (1 / Math.Cos(phi)) / (120 * Math.Pow(nu, 5)) * (5 + 28 * Math.Pow(Math.Tan(phi), 2) + 24 * Math.Pow(Math.Tan(phi), 4));

            XIIA = (1 / Math.Cos(phi)) / (5040 * Math.Pow(nu, 7)) * (61 + 662 * Math.Pow(Math.Tan(phi), 2) + 1320 * Math.Pow(Math.Tan(phi), 4) + 720 * Math.Pow(Math.Tan(phi), 6));

            E_prime_Prime = (E - 400000);

            // The latitude is built in radians from even powers of the easting offset, then turned
            // into degrees by multiplying by 180 and dividing by pi.
            lat = (phi - VII * E_prime_Prime * E_prime_Prime + VIII * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime - IX * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime) * 180 / Math.PI;

            // The longitude sums odd powers of the easting offset onto the base longitude
            // -0.034906585 radians, then converts the result to degrees.
            lon = (-0.034906585 + X * E_prime_Prime - XI * E_prime_Prime * E_prime_Prime * E_prime_Prime + XII * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime - XIIA * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime * E_prime_Prime) * 180 / Math.PI;
            return new LatLon(lat, lon);
        }
    }

    [LicenseProvider(typeof(Licensing2.AddInLicenseProvider))]
    public class LatLon
    {
        /// <summary>
        /// The conversion sets both fields in degrees. They stay public and can be changed.
        /// </summary>
        public double Latitude;
        public double Longitude;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LatLon()
        {
            // Every LatLon construction runs a license check, so each call to ConvertOSToLatLon
            // triggers one too.
            LicenseManager.Validate(typeof(LatLon));
            Latitude = 0; Longitude = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LatLon(double lat, double lon)
        {
            LicenseManager.Validate(typeof(LatLon));
            Latitude = lat; Longitude = lon;
        }
    }
}

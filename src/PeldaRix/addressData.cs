/*
 * Holds one spreadsheet row's address and the Excel cells its geocoding results go into, plus
 * helpers for country codes and distances. addressData.Geocode builds a query from the five
 * address parts, downloads and parses XML, and writes the location's latitude and longitude into
 * latcell and lngcell. Other callers fill the remaining result cells, the rating and the accuracy.
 * isocode maps English country names to two-letter codes using .NET region data.
 * DistanceCalculator gives the great-circle distance between two points, and LatLong is a bare
 * coordinate pair.
 */
using System;
using System.Linq;

namespace PeldaRix
{
    public class addressData
    {
        public string StreetAddress;
        public string Locality;
        public string AdminDistrict;
        public string Postalcode;
        public string Country;

        /// <summary>
        /// Result cells are set by the caller for each row. Geocode writes only latcell and
        /// lngcell; if either is null, the write throws and is swallowed.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Range latcell;
        public Microsoft.Office.Interop.Excel.Range lngcell;
        public Microsoft.Office.Interop.Excel.Range diagcell;
        public Microsoft.Office.Interop.Excel.Range ConfidenceCell;
        public Microsoft.Office.Interop.Excel.Range MatchTypeCell;
        public Microsoft.Office.Interop.Excel.Range CalculationMethodCell;
        public Microsoft.Office.Interop.Excel.Range AddressLinecell;
        public Microsoft.Office.Interop.Excel.Range localitycell;
        public Microsoft.Office.Interop.Excel.Range Neighborhoodcell;
        public Microsoft.Office.Interop.Excel.Range AdminDistrictCell;
        public Microsoft.Office.Interop.Excel.Range AdminDistrict2Cell;
        public Microsoft.Office.Interop.Excel.Range PostalCodecell;
        public Microsoft.Office.Interop.Excel.Range Countrycell;
        public Microsoft.Office.Interop.Excel.Range FormattedAddresscell;

        /// <summary>
        /// Kept as the response's text; "" means no location has been stored yet.
        /// </summary>
        public string lat;
        public string lng;
        /// <summary>
        /// Starts at the field default 0; the tests' retry loop treats a rating below 3 as weak.
        /// </summary>
        public int geocodeRating;
        public double geocodeAccuracy;

        /// <summary>
        /// Every exception is caught, so failure is silent. lat and lng are assigned before the
        /// cells are written: a failing cell write leaves the fields changed but the sheet
        /// untouched, and a failing lng read leaves lat already updated.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Geocode()
        {
            try
            {
                string key = AppConstants.StringLookup.GetString(21546);

                string query = "";
                // Only null skips a part; after the constructor's "" defaults, each prefix is
                // appended unless a caller has set that field to null.
                if (StreetAddress != null)
                {
                    query += AppConstants.StringLookup.GetString(22856) + StreetAddress;
                }
                if (Locality != null)
                {
                    query += AppConstants.StringLookup.GetString(22886) + Locality;
                }
                if (AdminDistrict != null)
                {
                    query += AppConstants.StringLookup.GetString(22910) + AdminDistrict;
                }
                if (Postalcode != null)
                {
                    query += AppConstants.StringLookup.GetString(67744) + Postalcode;
                }
                if (Country != null)
                {
                    query += AppConstants.StringLookup.GetString(67768) + Country;
                }

                // The key goes last, after its own separator string.
                string queryLocation =
                    AppConstants.StringLookup.GetString(23006)
                    + query
                    + AppConstants.StringLookup.GetString(23112)
                    + key;

                System.Net.WebClient webC = new System.Net.WebClient();
                System.Xml.Linq.XElement xRoot = System.Xml.Linq.XElement.Parse(webC.DownloadString(queryLocation));


                System.Xml.Linq.XNamespace xmlns = AppConstants.StringLookup.GetString(23378);
                // SingleOrDefault returns null when there is no match, and the next Element call
                // then throws. It throws InvalidOperationException when there is more than one
                // match, so a response with two locations also ends with nothing written.
                System.Xml.Linq.XElement location = xRoot.Descendants(xmlns + AppConstants.StringLookup.GetString(23486)).SingleOrDefault();

                string ignored = location.Element(xmlns + AppConstants.StringLookup.GetString(23506)).Value;

                lat = location.Element(xmlns + AppConstants.StringLookup.GetString(24088)).Element(xmlns + AppConstants.StringLookup.GetString(24102)).Value;
                lng = location.Element(xmlns + AppConstants.StringLookup.GetString(24088)).Element(xmlns + AppConstants.StringLookup.GetString(24122)).Value;

                // Missing.Value fills the optional value-type argument, leaving it at its default.
                latcell.set_Value(System.Reflection.Missing.Value, lat);
                lngcell.set_Value(System.Reflection.Missing.Value, lng);
            }
            catch (Exception)
            {
            }
        }


        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public addressData()
        {
            StreetAddress = "";
            Locality = "";
            AdminDistrict = "";
            Postalcode = "";
            Country = "";

            lat = "";
            lng = "";

            // Starts far above the 10.0 that the tests' retry loop accepts, so a new row counts as
            // unresolved until a method lowers it.
            geocodeAccuracy = 10000;


        }

    }

}

public class isocode
{
    private System.Collections.Hashtable codes = new System.Collections.Hashtable();

    public isocode()
    {
        // Lower-case English country name -> ISO two-letter code, from .NET's region data.
        foreach (System.Globalization.CultureInfo culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
        {
            System.Globalization.RegionInfo region = new System.Globalization.RegionInfo(culture.Name);
            // Assigning through the indexer overwrites instead of throwing, so a country shared by
            // several cultures, such as en-US and es-US both giving "united states", keeps one
            // entry.
            codes[region.EnglishName.ToLower()] = region.TwoLetterISORegionName;
        }
    }

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public string getcode(string countryName)
    {
        // Keys are lower case, so "germany" gives "DE" but "Germany" gives null; an unknown name
        // also returns null.
        return (string)codes[countryName];

    }

}

public class DistanceCalculator
{

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static double distance(double lat1, double lon1, double lat2, double lon2, char unit)
    {
        double theta;
        double dist;

        theta = lon1 - lon2;
        // Rounding can push the cosine slightly past ±1 for nearly identical or opposite points,
        // and Acos would then return NaN; the clamp prevents that.
        dist = System.Math.Sin(DegreesToRadians(lat1)) * System.Math.Sin(DegreesToRadians(lat2)) + System.Math.Cos(DegreesToRadians(lat1)) * System.Math.Cos(DegreesToRadians(lat2)) * System.Math.Cos(DegreesToRadians(theta)); dist = System.Math.Acos(System.Math.Min(1.0, System.Math.Max(-1.0, dist)));
        dist = RadiansToDegrees(dist);
        // Degrees of arc × 60 nautical miles × 1.1515 statute miles, so one degree of arc is 69.09
        // miles.
        dist = dist * 60 * 1.1515;

        // 'K' turns 69.09 miles into about 111.19 km and 'N' gives nautical miles. Any other
        // character, including lower-case 'k', leaves miles.
        if (unit == 'K')
        {
            dist = dist * 1.609344;
        }
        else if (unit == 'N')
        {
            dist = dist * 0.8684;
        }

        return (dist);
    }

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static double DegreesToRadians(double a)
    {
        return a * System.Math.PI / 180.0;
    }



    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static double RadiansToDegrees(double a)
    {
        return a / System.Math.PI * 180.0;
    }


}

public class LatLong
{

    public double Lat;
    public double Lon;
}

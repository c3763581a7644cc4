/*
 * Turns an address into a latitude/longitude pair, and a latitude/longitude pair back into an
 * address. Each method downloads XML with WebClient and reads fixed elements out of it. Both build
 * their request URL by joining strings from AppConstants.StringLookup with the caller's values,
 * parse the whole response with XElement.Parse, and look up every element in one namespace taken
 * from the same table. Neither keeps state between calls, and each blocks the calling thread for
 * the whole download. Any failure, whether from the network, the parse or a missing element, is
 * caught and becomes an empty string, so callers must read "" as no answer.
 */
using System;
using System.Linq;

namespace GeocodingHelpers {
    internal class GeocodeLookup {
        /// <summary>
        /// Returns "lat,lng" for the first location element in the response, or "" if anything
        /// fails. Only null fields are skipped. addressData's constructor sets every part to "", so
        /// unless a caller sets a field to null, all five prefixes go into the query, some with
        /// empty values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string LookupLatLongFromAddress(PeldaRix.addressData address) {
            string result = "";
            try {
                string key = AppConstants.StringLookup.GetString(21546);
                string query = "";
                // The null check also keeps Uri.EscapeDataString from receiving null, which would
                // throw ArgumentNullException.
                if (address.StreetAddress != null)
                {
                    // EscapeDataString percent-encodes spaces and reserved characters, so "10
                    // Downing St" goes out as "10%20Downing%20St" and a value cannot add extra
                    // query parameters.
                    query += AppConstants.StringLookup.GetString(22856) + Uri.EscapeDataString(address.StreetAddress);
                }
                if (address.Locality != null)
                {
                    query += AppConstants.StringLookup.GetString(22886) + Uri.EscapeDataString(address.Locality);
                }
                if (address.AdminDistrict != null)
                {
                    query += AppConstants.StringLookup.GetString(67712) + Uri.EscapeDataString(address.AdminDistrict);
                }
                if (address.Postalcode != null)
                {
                    query += AppConstants.StringLookup.GetString(67744) + Uri.EscapeDataString(address.Postalcode);
                }
                if (address.Country != null)
                {
                    query += AppConstants.StringLookup.GetString(67768) + Uri.EscapeDataString(address.Country);
                }

                // Order is base, then the collected fields, then the key's separator and the key
                // fetched at the start.
                string url = AppConstants.StringLookup.GetString(67790) + query + AppConstants.StringLookup.GetString(23112) + key;
                System.Net.WebClient client = new System.Net.WebClient();
                // The whole body is read into memory before parsing; a response that is not XML
                // throws here and ends in the catch.
                System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Parse(client.DownloadString(url));


                System.Xml.Linq.XNamespace ns = AppConstants.StringLookup.GetString(23378);
                // FirstOrDefault takes the first match anywhere in the tree; with none it returns
                // null, the next Element call throws NullReferenceException, and the catch leaves
                // the result "".
                System.Xml.Linq.XElement location = root.Descendants(ns + AppConstants.StringLookup.GetString(23486)).FirstOrDefault();
                string ignored = location.Element(ns + AppConstants.StringLookup.GetString(23506)).Value;
                string lat = location.Element(ns + AppConstants.StringLookup.GetString(24088)).Element(ns + AppConstants.StringLookup.GetString(24102)).Value;
                string lng = location.Element(ns + AppConstants.StringLookup.GetString(24088)).Element(ns + AppConstants.StringLookup.GetString(24122)).Value;
                // string + char + string gives, for example, "51.5033635,-0.1276248", with both
                // numbers kept as the response's text.
                result = lat + ',' + lng;

            } catch (Exception) {
            }
            return result;
        }
        /// <summary>
        /// Returns six values joined by the same looked-up separator: latitude and longitude from
        /// the response, then four address parts. lat and lng are inserted into the URL exactly as
        /// given. Any failure returns "".
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string LookupAddressFromLatLong(string lat, string lng) {
            string result = "";
            try {
                string url = AppConstants.StringLookup.GetString(23250) + lat + AppConstants.StringLookup.GetString(67898) + lng;
                System.Net.WebClient client = new System.Net.WebClient();
                System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Parse(client.DownloadString(url));

                System.Xml.Linq.XNamespace ns = AppConstants.StringLookup.GetString(23378);
                System.Xml.Linq.XElement location = root.Descendants(ns + AppConstants.StringLookup.GetString(23486)).FirstOrDefault();
                string ignoredFirst = location.Element(ns + AppConstants.StringLookup.GetString(23506)).Value;
                string ignoredSecond = location.Element(ns + AppConstants.StringLookup.GetString(23518)).Value;
                // All four parts are read before the result is built, so if any one is missing the
                // whole result stays "".
                string addressPart1 = location.Element(ns + AppConstants.StringLookup.GetString(23588)).Element(ns + AppConstants.StringLookup.GetString(23614)).Value;
                string addressPart2 = location.Element(ns + AppConstants.StringLookup.GetString(23588)).Element(ns + AppConstants.StringLookup.GetString(23644)).Value;
                string addressPart3 = location.Element(ns + AppConstants.StringLookup.GetString(23588)).Element(ns + AppConstants.StringLookup.GetString(23674)).Value;
                string addressPart4 = location.Element(ns + AppConstants.StringLookup.GetString(23588)).Element(ns + AppConstants.StringLookup.GetString(23704)).Value;
                // The coordinates in the result are read back from the response, not copied from
                // the caller's arguments.
                result = location.Element(ns + AppConstants.StringLookup.GetString(24088)).Element(ns + AppConstants.StringLookup.GetString(24102)).Value + AppConstants.StringLookup.GetString(3602) + location.Element(ns + AppConstants.StringLookup.GetString(24088)).Element(ns + AppConstants.StringLookup.GetString(24122)).Value + AppConstants.StringLookup.GetString(3602) + addressPart1 + AppConstants.StringLookup.GetString(3602) + addressPart2 + AppConstants.StringLookup.GetString(3602) + addressPart3 + AppConstants.StringLookup.GetString(3602) + addressPart4;

            } catch {
            }

            return result;
        }
    }
}

/*
 * Geocodes one spreadsheet address row against the Locations REST service and writes the best
 * match back into that row's Excel cells. Geocode is the per-row entry point: it runs
 * geocodeMethod1 first, then tries further query builders while the kept result is below an Exact
 * rating or farther than 10.0 from its geocode point. Each builder sends fewer or different
 * address parts. Every builder passes its URL to SendGeocodeRequest, which parses the XML reply
 * and overwrites the row's rating, accuracy, cells and coordinates only when the new match is no
 * worse on both counts. The shared cancelled flag is checked between steps and before any cell is
 * written. Each finished row reports to UpdateBar on the form's thread, which counts rows and
 * closes the form once the bar is full.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Data.OleDb;
using System.Net;
using System.Collections.Concurrent;
using System.Reflection;
using System.Security.Cryptography;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using System.Windows;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;





namespace PeldaRix
{
    public partial class GeoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes one addressData boxed as object, so it fits a thread-pool or thread-start
        /// callback. With the alternate box ticked, only the null-checked structured query (method
        /// 3) runs; otherwise method 1 runs first and the retry chain below follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Geocode(object state)
        {
            // Leaving before any request also skips the progress update, so a cancelled run never
            // fills the bar.
            if (cancelled)
            {
                return;
            }
            addressData address = (addressData)state;
            // The key is read from user settings once per row and passed to every builder, which
            // appends it as the last URL parameter.
            string bkey = global::PeldaRix.Properties.Settings.Default.BMKey;
            if (alternateMethodCheckBox.Checked)
            {
                address = geocodeMethod3(address, bkey);
            }
            else
            {
                address = geocodeMethod1(address, bkey);
                // A result is good enough only with rating 3 (Exact confidence) and a distance of
                // at most 10.0; for example, rating 3 at 12.4 or rating 2 at 0.5 both go on to the
                // next query.
                if (address.geocodeRating < 3 || address.geocodeAccuracy > 10.0)
                {

                    if (!cancelled)
                    {
                        // Method 2 sends every non-blank field in structured form; the steps after
                        // it narrow the query, and method 2 runs once more as the last try.
                        geocodeMethod2(address, bkey);
                    }
                }
                if (address.geocodeRating < 3 || address.geocodeAccuracy > 10.0)
                {
                    if (!cancelled)
                    {
                        geocodeMethod3(address, bkey);
                    }
                }
                if (address.geocodeRating < 3 || address.geocodeAccuracy > 10.0)
                {
                    if (!cancelled)
                    {
                      // Method 4 drops locality and admin district and keeps at most one of postal
                      // code or street, plus the country.
                      geocodeMethod4(address, bkey);
                    }
                }
                if (address.geocodeRating < 3 || address.geocodeAccuracy > 10.0)
                {
                    if (!cancelled)
                    {
                        // Method 5 asks by locality alone, the coarsest query in the chain.
                        geocodeMethod5(address, bkey);
                    }
                }
                if (address.geocodeRating < 3 || address.geocodeAccuracy > 10.0)
                {
                    if (!cancelled)
                    {
                        geocodeMethod2(address, bkey);
                    }
                }
            }

            if (!cancelled)
            {
                // Invoke runs UpdateBar on the form's UI thread and blocks until it returns, so
                // the counter and controls are only touched on that thread even when many rows
                // finish together.
                Invoke(new BarDelegate(UpdateBar));
            }
        }

        /// <summary>
        /// Both branches append the same five fields in the same order (street, locality, admin
        /// district, postal code, country), so the query equals geocodeMethod2's; the result is
        /// passed on as query type 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public addressData geocodeMethod1new(addressData add, string bkey)
        {
            string addressString = "";
            try
            {
                if (add.Postalcode.Trim().CompareTo("") != 0 && add.Country.Trim().CompareTo("") != 0)
                {
                    if (add.StreetAddress.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&addressLine=" + Uri.EscapeDataString(add.StreetAddress);
                    }
                    if (add.Locality.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&locality=" + Uri.EscapeDataString(add.Locality);
                    }
                    if (add.AdminDistrict.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&adminDistrict=" + Uri.EscapeDataString(add.AdminDistrict);
                    }
                    if (add.Postalcode.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&postalCode=" + Uri.EscapeDataString(add.Postalcode);
                    }
                    if (add.Country.Trim().CompareTo("") != 0)
                    {
                        if (add.Country.Length == 2)
                        {
                            addressString = addressString + "&countryRegion=" + add.Country.ToUpper();
                        }
                        else
                        {
                            try
                            {
                                addressString = addressString + "&countryRegion=" + countryCodes.getcode(add.Country.ToLower()).ToUpper();
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    if (add.StreetAddress.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&addressLine=" + Uri.EscapeDataString(add.StreetAddress);
                    }
                    if (add.Locality.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&locality=" + Uri.EscapeDataString(add.Locality);
                    }
                    if (add.AdminDistrict.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&adminDistrict=" + Uri.EscapeDataString(add.AdminDistrict);
                    }
                    if (add.Postalcode.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&postalCode=" + Uri.EscapeDataString(add.Postalcode);
                    }
                    if (add.Country.Trim().CompareTo("") != 0)
                    {
                        if (add.Country.Length == 2)
                        {
                            addressString = addressString + "&countryRegion=" + add.Country.ToUpper();
                        }
                        else
                        {
                            try
                            {
                                addressString = addressString + "&countryRegion=" + countryCodes.getcode(add.Country.ToLower()).ToUpper();
                            }
                            catch { }
                        }
                    }
                }
                string culture = GetCultureParameter();
                string url = "http://dev.virtualearth.net/REST/v1/Locations?" + addressString + culture + "&key=" + bkey;
                add = SendGeocodeRequest(url, 1, add);
            }
            catch (System.Exception e) { }
            return add;
        }

        /// <summary>
        /// Builds one free-form q value in the order country, postal code, locality, street, each
        /// prefixed by ", ". A blank part still adds ", " so the slots keep their positions:
        /// country "us" and locality "Boston" with the rest blank gives ", US, , Boston, ".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public addressData geocodeMethod1xx(addressData add, string bkey)
        {
            string addressString = "";
            try
            {
                if (add.Country.Trim().CompareTo("") != 0)
                {
                    if (add.Country.Length == 2)
                    {
                        addressString = addressString + ", " + add.Country.ToUpper();
                    }
                    else
                    {
                        try
                        {
                            // A name the lookup cannot map throws before the concatenation, so
                            // this slot adds nothing, not even ", ".
                            addressString = addressString + ", " + countryCodes.getcode(add.Country.ToLower()).ToUpper();
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    addressString += ", ";
                }
                if (add.Postalcode.Trim().CompareTo("") != 0)
                {
                    addressString = addressString + ", " + Uri.EscapeDataString(add.Postalcode);
                }
                else
                {
                    addressString += ", ";
                }
                if (add.Locality.Trim().CompareTo("") != 0)
                {
                    addressString = addressString + ", " + Uri.EscapeDataString(add.Locality);
                }
                else
                {
                    addressString += ", ";
                }
                if (add.StreetAddress.Trim().CompareTo("") != 0)
                {
                    addressString = addressString + ", " + Uri.EscapeDataString(add.StreetAddress);
                }
                else
                {
                    addressString += ", ";
                }
                // The q value goes out with its separators unescaped and without a culture
                // parameter.
                string url = "http://dev.virtualearth.net/REST/v1/Locations?q=" + addressString + "&key=" + bkey;
                add = SendGeocodeRequest(url, 1, add);
            }
            catch (System.Exception e)
            {
            }
            return add;
        }

        /// <summary>
        /// With both postal code and country present, sends only street, postal code and country,
        /// leaving out locality and admin district; otherwise every non-blank field goes in.
        /// Example: "10 Main St", "Springfield", "IL", "62701", "us" sends addressLine, postalCode
        /// and countryRegion=US.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public addressData geocodeMethod1(addressData add, string bkey)
        {
            string addressString = "";
            try
            {
                // Blank means empty after Trim. A null field throws NullReferenceException here,
                // and the outer catch returns add unchanged without sending any request.
                if (add.Postalcode.Trim().CompareTo("") != 0 && add.Country.Trim().CompareTo("") != 0)
                {
                    if (add.StreetAddress.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&addressLine=" + Uri.EscapeDataString(add.StreetAddress);
                    }
                    // Inside this branch, postal code and country are already known to be
                    // non-blank, so these two checks always pass.
                    if (add.Postalcode.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&postalCode=" + Uri.EscapeDataString(add.Postalcode);
                    }
                    if (add.Country.Trim().CompareTo("") != 0)
                    {
                        // The length test uses the untrimmed value: "de" is sent as "DE", while "
                        // de" or "Germany" goes through countryCodes.getcode in lower case; if
                        // that lookup throws, no countryRegion is sent.
                        if (add.Country.Length == 2)
                        {
                            addressString = addressString + "&countryRegion=" + add.Country.ToUpper();
                        }
                        else
                        {
                            try
                            {
                                addressString = addressString + "&countryRegion=" + countryCodes.getcode(add.Country.ToLower()).ToUpper();
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    if (add.StreetAddress.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&addressLine=" + Uri.EscapeDataString(add.StreetAddress);
                    }
                    if (add.Locality.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&locality=" + Uri.EscapeDataString(add.Locality);
                    }
                    if (add.AdminDistrict.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&adminDistrict=" + Uri.EscapeDataString(add.AdminDistrict);
                    }
                    if (add.Postalcode.Trim().CompareTo("") != 0)
                    {
                        addressString = addressString + "&postalCode=" + Uri.EscapeDataString(add.Postalcode);
                    }
                    if (add.Country.Trim().CompareTo("") != 0)
                    {
                        if (add.Country.Length == 2)
                        {
                            addressString = addressString + "&countryRegion=" + add.Country.ToUpper();
                        }
                        else
                        {
                            try
                            {
                                addressString = addressString + "&countryRegion=" + countryCodes.getcode(add.Country.ToLower()).ToUpper();
                            }
                            catch { }
                        }
                    }
                }
                // The culture comes from the calling worker thread and sits between the address
                // parts and the key.
                string culture = GetCultureParameter();
                string url = "http://dev.virtualearth.net/REST/v1/Locations?" + addressString + culture + "&key=" + bkey;
                // The reply replaces add's stored results only if it beats them, as decided in
                // SendGeocodeRequest.
                add = SendGeocodeRequest(url, 1, add);
            }
            catch (System.Exception e)
            {
            }
            return add;
        }

        //Basic structured query
        [MethodImpl(MethodImplOptions.NoInlining)]
        public addressData geocodeMethod2(addressData add, string bkey)
        {
            // Sends every non-blank field using geocodeMethod1's country rules, as query type 2.
            // With only a locality filled in, the URL carries just locality, culture and key.
            string addressString = "";
            try
            {
                if (add.StreetAddress.Trim().CompareTo("") != 0)
                {
                    addressString = addressString + "&addressLine=" + Uri.EscapeDataString(add.StreetAddress);
                }
                if (add.Locality.Trim().CompareTo("") != 0)
                {
                    addressString = addressString + "&locality=" + Uri.EscapeDataString(add.Locality);
                }
                if (add.AdminDistrict.Trim().CompareTo("") != 0)
                {
                    addressString = addressString + "&adminDistrict=" + Uri.EscapeDataString(add.AdminDistrict);
                }
                if (add.Postalcode.Trim().CompareTo("") != 0)
                {
                    addressString = addressString + "&postalCode=" + Uri.EscapeDataString(add.Postalcode);
                }
                if (add.Country.Trim().CompareTo("") != 0)
                {
                    if (add.Country.Length == 2)
                    {
                        addressString = addressString + "&countryRegion=" + add.Country.ToUpper();
                    }
                    else
                    {
                        try
                        {
                            addressString = addressString + "&countryRegion=" + countryCodes.getcode(add.Country.ToLower()).ToUpper();
                        }
                        catch { }
                    }
                }
                string culture = GetCultureParameter();
                string url = "http://dev.virtualearth.net/REST/v1/Locations?" + addressString + culture + "&key=" + bkey;
                add = SendGeocodeRequest(url, 2, add);
            }
            catch (System.Exception e)
            {
            }
            return add;
        }

        //Alt Structured query
        [MethodImpl(MethodImplOptions.NoInlining)]
        public addressData geocodeMethod3(addressData add, string bkey)
        {
            // Tests fields for null only, so an empty field is still sent as an empty parameter
            // such as "&locality=". Admin district is never sent, and the country goes out escaped
            // as typed, with no two-letter lookup.
            string addressString = "";
            try
            {
                if (add.StreetAddress != null)
                {
                    addressString = addressString + "&addressLine=" + Uri.EscapeDataString(add.StreetAddress);
                }
                if (add.Locality != null)
                {
                    addressString = addressString + "&locality=" + Uri.EscapeDataString(add.Locality);
                }
                if (add.Postalcode != null)
                {
                    addressString = addressString + "&postalCode=" + Uri.EscapeDataString(add.Postalcode);
                }
                if (add.Country != null)
                {
                    addressString = addressString + "&countryRegion=" + Uri.EscapeDataString(add.Country);
                }
                addressString = addressString.Trim();
                string culture = GetCultureParameter();
                string url = "http://dev.virtualearth.net/REST/v1/Locations?" + addressString + culture + "&key=" + bkey;
                add = SendGeocodeRequest(url, 3, add);
            }
            catch (System.Exception e) { }
            return add;
        }

        /// <summary>
        /// Sends a postal code, or failing that the street, only when locality and admin district
        /// are both non-null, yet sends neither of those two. Example: locality, admin district and
        /// postal code set gives postalCode plus countryRegion; with locality null, only
        /// countryRegion goes out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public addressData geocodeMethod4(addressData add, string bkey)
        {
            string addressString = "";
            try
            {
                if (add.Locality != null && add.AdminDistrict != null)
                {
                    if (add.Postalcode != null)
                    {
                        addressString = addressString + "&postalCode=" + Uri.EscapeDataString(add.Postalcode);
                    }
                    else if (add.StreetAddress != null)
                    {
                        addressString = addressString + "&addressLine=" + Uri.EscapeDataString(add.StreetAddress);
                    }
                }
                if (add.Country != null)
                {
                    addressString = addressString + "&countryRegion=" + Uri.EscapeDataString(add.Country);
                }
                addressString = addressString.Trim();
                string culture = GetCultureParameter();
                string url = "http://dev.virtualearth.net/REST/v1/Locations?" + addressString + culture + "&key=" + bkey;
                add = SendGeocodeRequest(url, 4, add);
            }
            catch (System.Exception e) { }
            return add;
        }

        /// <summary>
        /// Sends only the locality; when it is null, no address parameter remains, just culture and
        /// key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public addressData geocodeMethod5(addressData add, string bkey)
        {
            string addressString = "";
            try
            {
                if (add.Locality != null)
                {
                    addressString = addressString + "&locality=" + Uri.EscapeDataString(add.Locality);
                }
                addressString = addressString.Trim();
                string culture = GetCultureParameter();
                string url = "http://dev.virtualearth.net/REST/v1/Locations?" + addressString + culture + "&key=" + bkey;
                add = SendGeocodeRequest(url, 5, add);
            }
            catch (System.Exception e) { }
            return add;
        }

        /// <summary>
        /// Downloads the XML reply, takes its first Location, and derives a rating from confidence
        /// and a distance between its two points. A missing Location or required child makes
        /// FirstOrDefault or Element return null, the next .Value throws, and the outer catch
        /// returns add as it came in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private addressData SendGeocodeRequest(string url, int queryType, addressData add)
        {
            try
            {
                WebClient webClient = new WebClient();
                // A new WebClient is used for each call; any network or XML parse error also ends
                // in the outer catch with add unchanged.
                XElement response = XElement.Parse(webClient.DownloadString(url));
                XNamespace xNamespace = "http://schemas.microsoft.com/search/local/ws/rest/v1";
                XElement location = response.Descendants(xNamespace + "Location").FirstOrDefault();
                // The name is read and discarded, but a reply without it still throws and stops
                // the method here.
                _ = location.Element(xNamespace + "name").Value;
                string confidence = location.Element(xNamespace + "confidence").Value;
                string matchCodes = location.Element(xNamespace + "matchCodes").Value;
                string separator = "";
                string usageType = location.Element(xNamespace + "usageType").Value;
                // The location's point (its coordinates are latitude, then longitude) against its
                // geocode point: the distance between them is the result's accuracy.
                string lat1 = Utility.ConvertFromJS(location.Element(xNamespace + "point").Elements(xNamespace + "coordinates").First().Value);
                string lng1 = Utility.ConvertFromJS(location.Element(xNamespace + "point").Elements(xNamespace + "coordinates").Last().Value);
                string lat2 = Utility.ConvertFromJS(location.Element(xNamespace + "geocodePoint").Element(xNamespace + "latitude").Value);
                string lng2 = Utility.ConvertFromJS(location.Element(xNamespace + "geocodePoint").Element(xNamespace + "longitude").Value);
                double distance = DistanceCalculator.distance(Convert.ToDouble(lat1), Convert.ToDouble(lng1), Convert.ToDouble(lat2), Convert.ToDouble(lng2), 'K');
                // A cancel that arrives during the download stops here, before the rating or any
                // cell is touched.
                if (cancelled)
                {
                    return add;
                }
                // Confidence maps to a rating of Medium=1, High=2 and Exact=3. "Low" or any other
                // confidence stays at 0.
                int rating = 0;
                switch (confidence)
                {
                    case "Medium":
                        rating = 1;
                        break;
                    case "High":
                        rating = 2;
                        break;
                    case "Exact":
                        rating = 3;
                        break;
                }
                // A new match is kept only if its rating is at least the stored one and its
                // distance at most the stored accuracy; ties win, so a later query with equal
                // scores overwrites. Example: stored 2 and 5.0, a new 3 at 7.0 is dropped, while a
                // new 2 at 3.0 is kept.
                if (add.geocodeRating > rating || distance > add.geocodeAccuracy)
                {
                    return add;
                }
                

                //Record output
                add.geocodeRating = rating;
                add.geocodeAccuracy = distance;
                add.diagcell.set_Value(Missing.Value, usageType);
                add.ConfidenceCell.set_Value(Missing.Value, confidence);
                add.MatchTypeCell.set_Value(Missing.Value, matchCodes);
                add.CalculationMethodCell.set_Value(Missing.Value, separator);
                // Each optional address part has its own try, so a reply without, say, a
                // neighborhood skips only that cell and the rest are still written.
                try
                {
                    add.AddressLinecell.set_Value(Missing.Value, location.Element(xNamespace + "address").Element(xNamespace + "addressLine").Value);
                }
                catch { }
                try
                {
                    add.localitycell.set_Value(Missing.Value, location.Element(xNamespace + "address").Element(xNamespace + "locality").Value);
                }
                catch
                {
                }
                try
                {
                    add.Neighborhoodcell.set_Value(Missing.Value, location.Element(xNamespace + "address").Element(xNamespace + "neighborhood").Value);
                }
                catch { }
                try
                {
                    add.AdminDistrictCell.set_Value(Missing.Value, location.Element(xNamespace + "address").Element(xNamespace + "adminDistrict").Value);
                }
                catch { }
                try
                {
                    add.AdminDistrict2Cell.set_Value(Missing.Value, location.Element(xNamespace + "address").Element(xNamespace + "adminDistrict2").Value);
                }
                catch { }
                try
                {
                    add.PostalCodecell.set_Value(Missing.Value, location.Element(xNamespace + "address").Element(xNamespace + "postalCode").Value);
                }
                catch { }
                try
                {
                    add.Countrycell.set_Value(Missing.Value, location.Element(xNamespace + "address").Element(xNamespace + "countryRegion").Value);
                }
                catch { }
                try
                {
                    add.FormattedAddresscell.set_Value(Missing.Value, location.Element(xNamespace + "address").Element(xNamespace + "formattedAddress").Value);
                }
                catch { }

                // CalculationMethodCell is written three times in this method. The confidence it keeps
                // is the request URL, set further down.
                add.CalculationMethodCell.set_Value(Missing.Value, location.Element(xNamespace + "geocodePoint").Element(xNamespace + "calculationMethod").Value);
                // These reads are outside the per-field tries, so a missing geocodePoint child
                // ends the method through the outer catch after rating, accuracy and the cells
                // above are already set. lat and lng keep the raw XML text, not the converted
                // values used for the distance.
                add.lat = location.Element(xNamespace + "geocodePoint").Element(xNamespace + "latitude").Value;
                add.lng = location.Element(xNamespace + "geocodePoint").Element(xNamespace + "longitude").Value;
                add.CalculationMethodCell.set_Value(Missing.Value, url);
                add.latcell.set_Value(Missing.Value, add.lat);
                add.lngcell.set_Value(Missing.Value, add.lng);
            }
            catch (System.Exception e) { }
            
            return add;

        }

        /// <summary>
        /// Parameterless delegate, so Geocode can hand UpdateBar to Control.Invoke.
        /// </summary>
        private delegate void BarDelegate();

        /// <summary>
        /// Runs once per finished, uncancelled row on the UI thread, moving the bar and setting the
        /// label to, for example, "17 / 40". When the bar's Maximum is 40, the 40th call shows the
        /// completion box and closes the form. Any exception is swallowed, including the one
        /// ProgressBar throws for a value above its Maximum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateBar()
        {
            try
            {
                completedCount++;
                progressBar.Value = completedCount;
                FieldLabel7.Text = completedCount.ToString() + " / " + rowCount.ToString();
                if (progressBar.Value == progressBar.Maximum)
                {
                    System.Windows.Forms.MessageBox.Show("Job Complete!", "Evrovo Geocoder", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCultureParameter()
        {
            // Uses the culture of the thread that calls it, which is the worker thread here. For
            // example, "en-GB" gives "&culture=en-GB", and the invariant culture gives "&culture="
            // with an empty value.
            return "&culture=" + Thread.CurrentThread.CurrentCulture.Name;
        }
    }
}

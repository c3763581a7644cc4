// Stand-in for the Bing Maps REST Locations service, which can't be had here: looks the query up in
// the shipped gazetteer.txt, rates the match and builds the Response XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace BingMapsStandIn
{
    /// <summary>One gazetteer line. Each text field holds its alternate spellings, the first one given back.</summary>
    public class Place
    {
        public string EntityType, Iso, Latitude, Longitude;
        // Indexed like Gazetteer.Fields: addressLine, locality, adminDistrict, postalCode, countryRegion.
        public string[][] Fields;
        public string[] Neighborhood, AdminDistrict2;
        public int Key => Array.IndexOf(Gazetteer.KeyTypes, EntityType);
        public int Level => Key == 0 ? 4 : Key == 1 || Key == 3 ? 3 : Key == 2 ? 2 : 1;
        public string Get(int field) => Fields[field].FirstOrDefault() ?? "";
    }

    public class Gazetteer
    {
        public static readonly XNamespace Ns = "http://schemas.microsoft.com/search/local/ws/rest/v1";
        // The query parameters of a structured query, and the entity type whose defining field each is.
        public static readonly string[] Fields = { "addressLine", "locality", "adminDistrict", "postalCode", "countryRegion" };
        public static readonly string[] KeyTypes = { "Address", "PopulatedPlace", "AdminDivision1", "Postcode1", "CountryRegion" };
        static readonly Dictionary<string, string> Abbreviations = new Dictionary<string, string>
        {
            { "st", "street" }, { "ave", "avenue" }, { "av", "avenue" }, { "rd", "road" }, { "dr", "drive" },
            { "pkwy", "parkway" }, { "blvd", "boulevard" }, { "ln", "lane" }, { "sq", "square" }, { "pl", "place" },
        };

        public readonly List<Place> Places = new List<Place>();

        public Gazetteer(string path)
        {
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] f = line.Split(';');
                if (line.TrimStart().StartsWith("#") || f.Length != 11)
                {
                    continue;
                }
                Func<int, string[]> alt = i => f[i].Split('|').Select(s => s.Trim()).Where(s => s != "").ToArray();
                Places.Add(new Place
                {
                    EntityType = f[0].Trim(), Fields = new[] { alt(1), alt(2), alt(4), alt(6), alt(7) },
                    Neighborhood = alt(3), AdminDistrict2 = alt(5), Iso = f[8].Trim(), Latitude = f[9].Trim(), Longitude = f[10].Trim(),
                });
            }
        }

        /// <summary>Lower case, accents and punctuation dropped, common street abbreviations spelled out.</summary>
        public static string Norm(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in (s ?? "").Replace("ł", "l").Replace("Ł", "L").Replace("ß", "ss").Normalize(NormalizationForm.FormD))
            {
                if (char.IsLetterOrDigit(c))
                {
                    sb.Append(char.ToLowerInvariant(c));
                }
                else if (c != '.' && c != '\'' && CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(' ');
                }
            }
            return string.Join(" ", sb.ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => Abbreviations.TryGetValue(w, out string full) ? full : w));
        }

        static string Compact(string s) => Norm(s).Replace(" ", "");

        /// <summary>
        /// Structured query: every given field must agree with the place wherever the place has that
        /// field, and the place's own defining field (street for an Address, locality for a
        /// PopulatedPlace...) must be among them.
        /// </summary>
        public List<XElement> FindStructured(string[] given, int max)
        {
            var found = new List<Tuple<Place, int, int>>();
            foreach (Place p in Places)
            {
                int matched = 0;
                bool ok = p.Key >= 0 && !string.IsNullOrWhiteSpace(given[p.Key]);
                for (int i = 0; i < Fields.Length && ok; i++)
                {
                    if (string.IsNullOrWhiteSpace(given[i]) || p.Fields[i].Length == 0)
                    {
                        continue;
                    }
                    string q = i == 3 ? Compact(given[i]) : Norm(given[i]);
                    IEnumerable<string> names = i == 4 ? p.Fields[i].Concat(new[] { p.Iso }) : p.Fields[i];
                    ok = names.Any(n => (i == 3 ? Compact(n) : Norm(n)) == q);
                    matched++;
                }
                if (ok)
                {
                    found.Add(Tuple.Create(p, matched, given.Count(g => !string.IsNullOrWhiteSpace(g)) - matched));
                }
            }
            return Rate(found, max);
        }

        /// <summary>
        /// Free-form query (q=): a place field counts when one of its spellings stands as whole words
        /// in the query; the country code counts only as a comma-separated part of its own.
        /// </summary>
        public List<XElement> FindFreeForm(string query, int max)
        {
            string[] parts = query.Split(',').Select(Norm).ToArray();
            var found = new List<Tuple<Place, int, int>>();
            foreach (Place p in Places)
            {
                string rest = " " + Norm(query) + " ";
                int matched = 0;
                bool keyMatched = false;
                for (int i = 0; i < Fields.Length; i++)
                {
                    IEnumerable<string> names = p.Fields[i].Select(Norm).OrderByDescending(n => n.Length);
                    string hit = names.FirstOrDefault(n => n != "" && rest.Contains(" " + n + " "));
                    if (hit == null && i == 4 && p.Iso != "" && parts.Contains(Norm(p.Iso)) && rest.Contains(" " + Norm(p.Iso) + " "))
                    {
                        hit = Norm(p.Iso);
                    }
                    if (hit != null)
                    {
                        int at = rest.IndexOf(" " + hit + " ");
                        rest = rest.Remove(at, hit.Length + 1);
                        matched++;
                        keyMatched |= i == p.Key;
                    }
                }
                if (keyMatched)
                {
                    found.Add(Tuple.Create(p, matched, rest.Trim() == "" ? 0 : 1));
                }
            }
            return Rate(found, max);
        }

        /// <summary>
        /// Keeps the best candidates: the most precise entity type, then the most fields matched.
        /// Street level with every given field matched is High, any other street match and postcode
        /// or town level are Medium, admin district and country are Low. A query field the place
        /// could not match makes it UpHierarchy; several equal candidates are Ambiguous.
        /// </summary>
        static List<XElement> Rate(List<Tuple<Place, int, int>> found, int max)
        {
            if (found.Count == 0)
            {
                return new List<XElement>();
            }
            int best = found.Max(f => f.Item1.Level * 10 + f.Item2);
            var top = found.Where(f => f.Item1.Level * 10 + f.Item2 == best).Take(max).ToList();
            return top.Select(f =>
            {
                int level = f.Item1.Level;
                string confidence = level == 4 && f.Item3 == 0 ? "High" : level >= 3 ? "Medium" : "Low";
                var codes = new[] { f.Item3 > 0 ? "UpHierarchy" : "", top.Count > 1 ? "Ambiguous" : "" }.Where(c => c != "").DefaultIfEmpty("Good");
                return Location(f.Item1, confidence, codes.ToList());
            }).ToList();
        }

        static string FormattedAddress(Place p)
        {
            string locality = p.Get(1), admin = p.Get(2), postal = p.Get(3);
            string town = p.Iso == "US" || p.Iso == "AU" ? Join(", ", locality, Join(" ", admin, postal))
                : p.Iso == "GB" ? Join(" ", locality, postal) : Join(" ", postal, locality);
            if (p.EntityType == "AdminDivision1")
            {
                town = admin;
            }
            return Join(", ", p.Get(0), town, p.EntityType == "Address" ? "" : p.Get(4));
        }

        static string Join(string separator, params string[] parts) => string.Join(separator, parts.Where(s => s != ""));

        /// <summary>
        /// One Location under the names GeoForm.SendGeocodeRequest reads (name, confidence,
        /// matchCodes, usageType, point/coordinates, address/..., geocodePoint/...).
        /// </summary>
        public static XElement Location(Place p, string confidence, IEnumerable<string> matchCodes)
        {
            string formatted = FormattedAddress(p);
            string[] usage = p.EntityType == "Address" ? new[] { "Display", "Route" } : new[] { "Display" };
            var address = new[]
            {
                Tuple.Create("AddressLine", p.Get(0)), Tuple.Create("AdminDistrict", p.Get(2)),
                Tuple.Create("AdminDistrict2", p.AdminDistrict2.FirstOrDefault() ?? ""), Tuple.Create("CountryRegion", p.Get(4)),
                Tuple.Create("FormattedAddress", formatted), Tuple.Create("Locality", p.Get(1)),
                Tuple.Create("Neighborhood", p.Neighborhood.FirstOrDefault() ?? ""), Tuple.Create("PostalCode", p.Get(3)),
            }.Where(a => a.Item2 != "").ToList();
            Func<string, XName> json = name => Ns + (char.ToLowerInvariant(name[0]) + name.Substring(1));
            return new XElement(Ns + "Location",
                new XElement(Ns + "name", formatted),
                new XElement(Ns + "point", new XElement(Ns + "coordinates", p.Latitude), new XElement(Ns + "coordinates", p.Longitude)),
                new XElement(Ns + "entityType", p.EntityType),
                new XElement(Ns + "address", address.Select(a => new XElement(json(a.Item1), a.Item2))),
                new XElement(Ns + "confidence", confidence),
                matchCodes.Select(c => new XElement(Ns + "matchCodes", c)),
                usage.Select(u => new XElement(Ns + "usageType", u)),
                new XElement(Ns + "geocodePoint", new XElement(Ns + "latitude", p.Latitude), new XElement(Ns + "longitude", p.Longitude),
                    new XElement(Ns + "calculationMethod", "Rooftop"), usage.Select(u => new XElement(Ns + "usageType", u))));
        }

        /// <summary>The whole Response around the Locations found (none gives an empty Resources).</summary>
        public static XElement Response(List<XElement> locations)
        {
            return new XElement(Ns + "Response",
                new XElement(Ns + "Copyright", "Stand-in for the Bing Maps REST Locations service; places from its gazetteer.txt."),
                new XElement(Ns + "BrandLogoUri", "http://dev.virtualearth.net/Branding/logo_powered_by.png"),
                new XElement(Ns + "StatusCode", 200), new XElement(Ns + "StatusDescription", "OK"),
                new XElement(Ns + "AuthenticationResultCode", "ValidCredentials"), new XElement(Ns + "TraceId", Guid.NewGuid().ToString("N")),
                new XElement(Ns + "ResourceSets", new XElement(Ns + "ResourceSet",
                    new XElement(Ns + "EstimatedTotal", locations.Count), new XElement(Ns + "Resources", locations))));
        }
    }
}

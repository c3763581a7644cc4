/*
 * Tests the geometry helpers: GPX parsing into string records, point-in-polygon on a concave
 * outline, Ordnance Survey grid conversion, and the distance between two coordinates. Test files
 * are read from the Data folder beside the test assembly. The grid conversion runs under a
 * design-time licence context that is put back straight after.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using PeldaRix;
using Xunit;

namespace PeldaRix.Tests
{
    public class GeometryTests
    {
        private static string DataFile(string name) => Path.Combine(Path.GetDirectoryName(typeof(GeometryTests).Assembly.Location), "Data", name);

        [Fact]
        public void LoadGpxReadsWaypointsThenRoutesThenTracks()
        {
            var loader = new GPXLoader();
            loader.loadGPX(DataFile("waypoints-routes-tracks.gpx"));

            // Records come grouped by kind, W, R, T, and keep the file's text as strings, so
            // 54.3700 keeps its trailing zeros.
            Assert.Equal(new[] { "W", "W", "R", "R", "T", "T", "T" }, loader.recs.Select(r => r.type));
            var warsaw = loader.recs[0];
            Assert.Equal(new[] { "52.2297", "21.0122", "100", "Warsaw" }, new[] { warsaw.lat, warsaw.lng, warsaw.ele, warsaw.name });
            // A missing time or elevation is null, whereas the route point's name comes back as an
            // empty string.
            Assert.Null(warsaw.time);
            Assert.Null(loader.recs[1].ele);
            var routePoint = loader.recs[2];
            Assert.Equal(new[] { "51.1079", "17.0385", "120", "2020-05-02T08:00:00Z", "" }, new[] { routePoint.lat, routePoint.lng, routePoint.ele, routePoint.time, routePoint.name });
            Assert.Equal("2020-05-03T07:10:00Z", loader.recs[5].time);
            Assert.Equal("54.3700", loader.recs[6].lat);
        }

        [Fact]
        public void LoadGpxGivesNoRecordsForAnotherNamespace()
        {
            var loader = new GPXLoader();
            // Elements in a namespace other than the one the loader reads produce no records.
            loader.loadGPX(DataFile("gpx11.gpx"));

            Assert.Empty(loader.recs);
        }

        [Theory]
        [InlineData(2.0, 5.0, true)]   // inside the left arm of the U
        [InlineData(8.0, 5.0, true)]   // inside the right arm
        [InlineData(5.0, 7.0, false)]  // in the notch of the U, inside its bounding box
        [InlineData(5.0, 1.0, true)]   // in the base
        [InlineData(12.0, 5.0, false)] // outside to the right
        public void PointInPolygonFollowsAConcaveOutline(double lon, double lat, bool inside)
        {
            // A U shape opening north: the notch between x 3..7 above y 3 is outside.
            var polygon = new[] { (0, 0), (10, 0), (10, 10), (7, 10), (7, 3), (3, 3), (3, 10), (0, 10) }
                .Select(p => new LatLong { Lon = p.Item1, Lat = p.Item2 }).ToList();

            // The point (5, 7) lies inside the bounding box but in the notch, so a bounding-box
            // check alone would say inside.
            Assert.Equal(inside, InspectPoly.PointInPolygon(new LatLong { Lat = lat, Lon = lon }, polygon));
        }

        [Fact]
        public void OrdnanceSurveyGridReferenceConvertsToLatitudeAndLongitude()
        {
            var runTime = LicenseManager.CurrentContext;
            // Swapped only around the conversion and restored at once; precision 6 compares to six
            // decimal places of a degree, about 0.1 m.
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            // The Ordnance Survey's worked example: E 651409.903, N 313177.270 is 52°39'27.2531"N 1°43'4.5177"E.
            LatLon point = LatLonConversions.ConvertOSToLatLon(651409.903, 313177.270);
            LicenseManager.CurrentContext = runTime;

            Assert.Equal(52 + 39 / 60.0 + 27.2531 / 3600, point.Latitude, 6);
            Assert.Equal(1 + 43 / 60.0 + 4.5177 / 3600, point.Longitude, 6);
        }

        [Fact]
        public void DistanceInKilometresBetweenParisAndLondon()
        {
            // The unit letter picks kilometres with 'K' or miles with 'M'; the two ranges agree,
            // at about 343 km and 213 miles.
            double km = DistanceCalculator.distance(48.8566, 2.3522, 51.5074, -0.1278, 'K');

            Assert.InRange(km, 342.0, 345.0);
            Assert.InRange(DistanceCalculator.distance(48.8566, 2.3522, 51.5074, -0.1278, 'M'), 212.0, 215.0);
        }
    }
}

/*
 * Reads a GPX 1.0 file and flattens its waypoints, route points and track points into one list of
 * string-valued records tagged "W", "R" or "T". Each loader method parses the file itself, runs a
 * deferred LINQ query over elements in the GPX 1.0 namespace, and appends to recs while
 * enumerating it. loadGPX calls the three loaders in turn, so a full load parses the file three
 * times. recs is created once in the constructor and only appended to, so loading a second file
 * keeps the first file's records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

public class GPXLoader
{
    public List<gpxRec> recs;

    private XDocument loadDocument(string sFile)
    {
        XmlReaderSettings settings = new XmlReaderSettings();
        // DTDs are parsed rather than rejected, but with XmlResolver set to null no external DTD
        // or entity file is fetched, so a GPX file with a DOCTYPE still loads.
        settings.DtdProcessing = DtdProcessing.Parse;
        settings.XmlResolver = null;
        // The stream and reader are disposed when the using blocks exit; XDocument.Load has
        // already read the whole tree into memory by then.
        using (FileStream stream = File.OpenRead(sFile))
        using (XmlReader reader = XmlReader.Create(stream, settings))
        {
            return XDocument.Load(reader);
        }
    }
    private XNamespace getGPXnamespace()
    {
        return XNamespace.Get("http://www.topografix.com/GPX/1/0");
    }

    public void LoadGPXWaypoints(string sFile)
    {
        XDocument xdoc = loadDocument(sFile);

        XNamespace gpx = getGPXnamespace();

        var lookupitems =
            from waypoint
            in xdoc.Descendants(gpx + "wpt")
            select
            new
            {
                // A point with no lat or lon attribute makes Attribute return null, and this Value
                // access then throws when the query is enumerated in the foreach. Optional
                // children such as ele fall back to null instead.
                Latitude = waypoint.Attribute("lat").Value,
                Longitude = waypoint.Attribute("lon").Value,
                Elevation = waypoint.Element(gpx + "ele") != null ? waypoint.Element(gpx + "ele").Value : null,
                Name = waypoint.Element(gpx + "name") != null ? waypoint.Element(gpx + "name").Value : null,
                Time = waypoint.Element(gpx + "time") != null ? waypoint.Element(gpx + "time").Value : null
            };
        // The query runs here. Only lat, lon, ele and name reach the record, so rec.time keeps its
        // default.
        foreach (var item in lookupitems)
        {
            gpxRec rec = new gpxRec();
            rec.type = "W";
            rec.lat = item.Latitude;
            rec.lng = item.Longitude;
            // A missing ele element stores null, replacing the empty string set by the gpxRec
            // constructor.
            rec.ele = item.Elevation;
            rec.name = item.Name;
            this.recs.Add(rec);
        }
    }

    public void LoadGPXTracks(string sFile)
    {
        XDocument xdoc = loadDocument(sFile);

        XNamespace gpx = getGPXnamespace();

        var lookupitems =
            from track
            in xdoc.Descendants(gpx + "trk")
            select
            new
            {
                // Descendants is used rather than Elements, so points from every trkseg of a track
                // end up in one flat sequence. The track name is read but is not copied to any
                // record.
                Name = track.Element(gpx + "name") != null ? track.Element(gpx + "name").Value : null,
                Segs =
                from trackpoint
                in track.Descendants(gpx + "trkpt")
                select
                new
                {
                    Latitude = trackpoint.Attribute("lat").Value,
                    Longitude = trackpoint.Attribute("lon").Value,
                    Elevation = trackpoint.Element(gpx + "ele") != null ? trackpoint.Element(gpx + "ele").Value : null,
                    Time = trackpoint.Element(gpx + "time") != null ? trackpoint.Element(gpx + "time").Value : null
                }
            };

        foreach (var track in lookupitems)
        {
            foreach (var item in track.Segs)
            {
                gpxRec rec = new gpxRec();
                rec.type = "T";
                rec.lat = item.Latitude;
                rec.lng = item.Longitude;
                rec.ele = item.Elevation;
                rec.time = item.Time;
                this.recs.Add(rec);
            }
        }
    }


    public void LoadGPXroutes(string sFile)
    {
        XDocument xdoc = loadDocument(sFile);

        XNamespace gpx = getGPXnamespace();

        var lookupitems =
            from route
            in xdoc.Descendants(gpx + "rte")
            select
            new
            {
                Name = route.Element(gpx + "name") != null ? route.Element(gpx + "name").Value : null,
                Segs =
                from routePoint
                in route.Descendants(gpx + "rtept")
                select
                new
                {
                    Latitude = routePoint.Attribute("lat").Value,
                    Longitude = routePoint.Attribute("lon").Value,
                    Elevation = routePoint.Element(gpx + "ele") != null ? routePoint.Element(gpx + "ele").Value : null,
                    Time = routePoint.Element(gpx + "time") != null ? routePoint.Element(gpx + "time").Value : null
                }
            };

        foreach (var route in lookupitems)
        {
            foreach (var item in route.Segs)
            {
                gpxRec rec = new gpxRec();
                rec.type = "R";
                rec.lat = item.Latitude;
                rec.lng = item.Longitude;
                rec.ele = item.Elevation;
                rec.time = item.Time;
                this.recs.Add(rec);
            }
        }
    }

    /// <summary>
    /// Records land in recs in a fixed order: all waypoints, then all route points, then all track
    /// points.
    /// </summary>
    public void loadGPX(string sFile)
    {
        LoadGPXWaypoints(sFile);
        LoadGPXroutes(sFile);
        LoadGPXTracks(sFile);
    }

    public GPXLoader()
    {
        recs = new List<gpxRec>();
    }
}

public class gpxRec
{
    public string type;
    public string lat;
    public string lng;
    public string ele;
    public string name;
    public string cmt;
    /// <summary>
    /// time is the only field the constructor leaves unset, so it stays null unless a route or
    /// track loader assigns it.
    /// </summary>
    public string time;

    public gpxRec()
    {
        type = "";
        lat = "";
        lng = "";
        ele = "";
        name = "";
        cmt = "";
    }
}

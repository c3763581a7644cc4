using System;
using System.Collections.Generic;
using System.Linq;



public class InspectPoly
{

    /// <summary>
    /// Is the point inside the polygon?
    /// </summary>
    /// <param name="p">The point</param>
    /// <param name="poly">List of the polygon's LatLong points in order, ending with the first one</param>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool PointInPolygon(LatLong p, List<LatLong> poly)
    {
        int pointCount;

        // Count is taken before the closing point is appended, so the loop walks exactly pointCount
        // edges. The closing point is taken off the caller's list again once copied, and an empty
        // list throws at poly[0].
        pointCount = poly.Count();
        // Add the first point to the end
        poly.Add(new LatLong()
        {
            Lat = poly[0].Lat,
            Lon = poly[0].Lon
        });

        LatLong[] closedPoly = poly.ToArray();
        poly.RemoveAt(pointCount);

        int wn = 0;
        for (int i = 0; i < pointCount; i++)
        {
            // Winding number: an upward crossing with the point left of the edge adds one; a
            // downward crossing with it right subtracts one.
            if (closedPoly[i].Lat <= p.Lat)
            {
                if (closedPoly[i + 1].Lat > p.Lat)
                {
                    if (IsLeft(closedPoly[i], closedPoly[i + 1], p) > 0)
                    {
                        wn++;
                    }
                }
            }
            else if (closedPoly[i + 1].Lat <= p.Lat)
            {
                if (IsLeft(closedPoly[i], closedPoly[i + 1], p) < 0)
                {
                    wn--;
                }
            }
        }
        // Any nonzero winding counts as inside.
        if (wn != 0)
        {
            return true;
        }

        return false;
    }


    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static int IsLeft(LatLong a, LatLong b, LatLong c)
    {
        double result;

        // Cross product sign: positive means c is left of a→b, zero means collinear.
        result = ((b.Lon - a.Lon) * (c.Lat - a.Lat)) - ((c.Lon - a.Lon) * (b.Lat - a.Lat));
        if (result > 0)
        {
            return 1;
        }
        else if (result < 0)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }


}

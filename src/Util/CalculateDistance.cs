/*
 * Computes the great-circle distance in miles between two points given in decimal degrees, using
 * the haversine formula with an Earth radius of 3958.8 miles.
 */
using System;
using POCDistance.DAL;
using POCDistance.Models;
using POCDistance.Service;

namespace POCDistance.Util
{
    public static class CalculateDistance
    {
        public static double GetDistance(double lat1, double lon1, double lat2, double lon2)
        {
            double R = 3958.8;
            double dLat = (lat2 - lat1) * (Math.PI / 180);
            double dLng = (lon2 - lon1) * (Math.PI / 180);
            
            // A is the haversine of the central angle; identical points give A = 0 and so a
            // distance of 0.
            double A = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(lat1 * (Math.PI / 180)) * Math.Cos(lat2 * (Math.PI / 180)) *
                    Math.Sin(dLng / 2) * Math.Sin(dLng / 2);

            // Atan2 of √A and √(1−A) gives half the central angle and stays stable near 0 and at
            // antipodal points.
            return  R * 2 * Math.Atan2(Math.Sqrt(A), Math.Sqrt(1 - A)) ;
        }
    }
}

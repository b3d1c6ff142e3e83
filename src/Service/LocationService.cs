/*
 * Answers zip code queries by reloading the whole CSV through DataSourceAdapter on every call and
 * filtering the list in memory. GetDistanceByZipCode resolves both codes, parses their coordinates
 * and hands them to CalculateDistance. Every method rethrows any exception to its caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using POCDistance.DAL;
using POCDistance.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using POCDistance.Util;

namespace POCDistance.Service
{
    public class LocationService : ILocationService
    {
        public List<LocationModel> GetAll()
        {
            try
            {
                List<LocationModel> list = new DataSourceAdapter().GetLocations();

                return  list;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public List<LocationModel> GetManyByZipCode(string zipCode)
        {
            try
            {
                // Substring match, so "021" matches "02138". A null or empty zipCode returns an
                // empty list, not every row.
                List<LocationModel> list = GetAll()?.Where(l => !string.IsNullOrEmpty(zipCode) && l.ZipCode.Contains(zipCode)).ToList();

                return list;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public LocationModel GetByZipCode(string zipCode)
        {
            try
            {
                // Exact match only. First throws InvalidOperationException when no row matches;
                // the ?. guards only against a null list, not against a missing match.
                LocationModel location =  GetAll()?.First(l => l.ZipCode == zipCode);

                return location;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DistanceModel GetDistanceByZipCode(string zipCode1, string zipCode2)
        {
            try
            {
                var fromAddress = GetByZipCode(zipCode1);
                var toAddress = GetByZipCode(zipCode2);
                double distance = CalculateDistance.GetDistance(Convert.ToDouble(fromAddress.Latitude, CultureInfo.InvariantCulture), Convert.ToDouble(fromAddress.Longitude, CultureInfo.InvariantCulture), Convert.ToDouble(toAddress.Latitude, CultureInfo.InvariantCulture), Convert.ToDouble(toAddress.Longitude, CultureInfo.InvariantCulture));
                // Distances up to 1 use "mile", e.g. 0.8 or an identical pair at 0. A value of 1.5
                // uses "miles". The number is not rounded.
                var unitDistance = (distance <= 1) ? $"{fromAddress.City} and {toAddress.City} are {distance} mile apart" : $"{fromAddress.City} and {toAddress.City} are {distance} miles apart";

                // Distance.ToString uses the current culture, unlike the parsing above.
                DistanceModel option = new DistanceModel(){
                    Distance = distance.ToString(),
                    Unit = unitDistance,
                    FromCity = fromAddress.City,
                    ToCity = toAddress.City
                };

                return option;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}

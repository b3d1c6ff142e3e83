/*
 * Operations for finding locations by zip code and measuring the distance in miles between two zip
 * codes.
 */
using System.Collections.Generic;
using POCDistance.Models;

namespace POCDistance.Service
{
    public interface ILocationService
    {
         List<LocationModel> GetAll();
         List<LocationModel> GetManyByZipCode(string zipCode);
         LocationModel GetByZipCode(string zipCode);
         DistanceModel GetDistanceByZipCode(string zipCode1, string zipCode2);
    }
}

/*
 * Reads every row of DAL/uszips.csv, resolved against the working directory, into LocationModel
 * objects. CsvHelper yields dynamic records keyed by header name, and empty fields become
 * string.Empty. Country is never set.
 */
using System.Collections.Generic;
using System.IO;
using CsvHelper;
using POCDistance.Models;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace POCDistance.DAL
{
    public class DataSourceAdapter : IDataSourceAdapter
    {
        public List<LocationModel> GetLocations()
        {
            List<LocationModel> listLocations = new List<LocationModel>();
           
            // The file is opened and parsed again on every call; nothing is cached.
            using (var reader = new StreamReader(@"DAL/uszips.csv"))
            using (var csv = new CsvReader(reader, System.Globalization.CultureInfo.InvariantCulture))
            {
                // GetRecords is lazy, so ToList must run inside the using blocks, before the
                // reader is disposed.
                var data = csv.GetRecords<dynamic>();
                listLocations = data.Select(o => new LocationModel {
                            ZipCode = (!string.IsNullOrEmpty(o.zip) ? o.zip : string.Empty),
                            Latitude = (!string.IsNullOrEmpty(o.lat) ? o.lat : string.Empty),
                            Longitude = (!string.IsNullOrEmpty(o.lng) ? o.lng : string.Empty),
                            City = (!string.IsNullOrEmpty(o.city) ? o.city : string.Empty),
                            State = (!string.IsNullOrEmpty(o.state_id) ? o.state_id : string.Empty),
                }).ToList();
            }

            return listLocations;
        }
    }
}

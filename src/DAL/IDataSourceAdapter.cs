/*
 * Contract for anything that supplies the full list of known locations.
 */
using System.Collections.Generic;
using POCDistance.Models;

namespace POCDistance.DAL
{
    public interface IDataSourceAdapter
    {
         List<LocationModel> GetLocations();
    }
}

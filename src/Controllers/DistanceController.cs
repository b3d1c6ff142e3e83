/*
 * Exposes two GET endpoints under api/Distance: one looks up a single zip code and one measures
 * the distance between two zip codes. Each request creates its own LocationService. Any exception
 * from the service becomes a 406 response whose ErrorModel message combines the inputs, the
 * exception message and the inner exception.
 */
using System;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using POCDistance.Models;
using POCDistance.Service;

namespace POCDistance.Controllers
{
    [EnableCors(SecurityPolicy.SiteCorsPolicy)]
    [ApiController]
    [Route("api/[controller]")]
    public class DistanceController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the catch blocks, just before being returned, so it stays null when a
        /// request succeeds.
        /// </summary>
        public ErrorModel errorModel;

        [Route("GetDistance")]
        [HttpGet]
        public ActionResult GetDistance(string travelFrom, string travelTo)
        {
            string mensagem;

            try
            {
                // An unknown zip code reaches this point as an exception from First in the
                // service, so it ends in the 406 branch rather than a 404.
                DistanceModel distanceDTO = new LocationService().GetDistanceByZipCode(travelFrom, travelTo);

                return Ok(distanceDTO);
            }
            catch (Exception e)
            {
                // The message names both inputs with "or" because either lookup may have been the
                // one that failed.
                mensagem = $"Error Controller GetDistance for zipCode: {travelFrom} or zipCode: {travelTo}. ";
                // The inner exception is written out in full.
                mensagem += $"{e.Message}. Inner error message {e.InnerException}";

                errorModel = new ErrorModel(){
                             Status = StatusCodes.Status406NotAcceptable,
                             Message = mensagem
                            };

                return StatusCode(StatusCodes.Status406NotAcceptable, errorModel );
            }
        }

        [Route("GetZipCode")]
        [HttpGet]
        public ActionResult GetZipCode(string zipCode)
        {
            string mensagem;

            try
            {
                // GetByZipCode needs an exact match, so a partial zip code also throws and lands
                // in the catch below.
                LocationModel locationDTO = new LocationService().GetByZipCode(zipCode);

                return Ok(locationDTO);
            }
            catch (Exception e)
            {
                mensagem = $"Error Controller GetZipCode for zipCode: {zipCode}. ";
                mensagem += $"{e.Message}. Inner error message {e.InnerException}";

                errorModel = new ErrorModel(){
                             Status = StatusCodes.Status406NotAcceptable,
                             Message = mensagem
                            };

                return StatusCode(StatusCodes.Status406NotAcceptable, errorModel );
            }
        }
    }
}

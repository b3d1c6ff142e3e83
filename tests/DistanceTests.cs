/*
 * Runs the distance web API end to end in an in-memory test host, and unit-tests the location
 * lookup service and the session JSON helpers directly. The class fixture shares one host among
 * the HTTP tests. The zip-code and distance tests check both the success payloads and the 406
 * error body for unknown codes, while the other tests check the Swagger document and the CORS
 * preflight headers.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using POCDistance.Models;
using POCDistance.Service;
using POCDistance.Util;
using Xunit;

namespace POCDistance.Tests
{
    public class DistanceTests : IClassFixture<WebApplicationFactory<Startup>>
    {
        private readonly HttpClient client;

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own client on the one
        /// shared host.
        /// </summary>
        public DistanceTests(WebApplicationFactory<Startup> factory)
        {
            client = factory.CreateClient();
        }

        [Fact]
        public async Task GetZipCode_FindsExactZip_ElseGives406()
        {
            var location = await client.GetFromJsonAsync<LocationModel>("api/Distance/GetZipCode?zipCode=02108");
            Assert.Equal("Boston", location.City);
            Assert.Equal("MA", location.State);

            // A too-short code and an empty value must fail alike; the message echoes the raw
            // input, so the empty case expects "zipCode: . ".
            foreach (var zipCode in new[] { "999", "" })
            {
                var response = await client.GetAsync($"api/Distance/GetZipCode?zipCode={zipCode}");
                Assert.Equal(HttpStatusCode.NotAcceptable, response.StatusCode);
                var error = await response.Content.ReadFromJsonAsync<ErrorModel>();
                Assert.Equal(406, error.Status);
                Assert.StartsWith($"Error Controller GetZipCode for zipCode: {zipCode}. ", error.Message);
            }
        }

        [Fact]
        public async Task GetDistance_GivesMilesAndSentence_ElseGives406()
        {
            var distance = await client.GetFromJsonAsync<DistanceModel>("api/Distance/GetDistance?travelFrom=02108&travelTo=10001");
            // Great-circle distance between the shipped coordinates of 02108 and 10001.
            Assert.Equal(187.9036, double.Parse(distance.Distance), 3);
            // The sentence embeds the exact Distance string, so both fields must format the number
            // the same way.
            Assert.Equal($"Boston and New York are {distance.Distance} miles apart", distance.Unit);

            var same = await client.GetFromJsonAsync<DistanceModel>("api/Distance/GetDistance?travelFrom=02108&travelTo=02108");
            // Identical endpoints give zero, and the sentence then uses the singular "mile".
            Assert.Equal("Boston and Boston are 0 mile apart", same.Unit);

            // One unknown endpoint is enough to reject the whole request.
            var response = await client.GetAsync("api/Distance/GetDistance?travelFrom=02108&travelTo=999");
            Assert.Equal(HttpStatusCode.NotAcceptable, response.StatusCode);
        }

        [Fact]
        public async Task Swagger_ListsBothPaths()
        {
            var json = await client.GetStringAsync("swagger/v1/swagger.json");
            Assert.Contains("/api/Distance/GetZipCode", json);
            Assert.Contains("/api/Distance/GetDistance", json);
        }

        [Fact]
        public async Task Preflight_UsesSiteCors()
        {
            // An OPTIONS request carrying Origin and Access-Control-Request-Method is a preflight,
            // so the CORS policy answers it.
            var request = new HttpRequestMessage(HttpMethod.Options, "api/Distance/GetZipCode");
            request.Headers.Add("Origin", "http://other.test");
            request.Headers.Add("Access-Control-Request-Method", "GET");

            var response = await client.SendAsync(request);

            // GetValues throws if the header is absent and Single fails on repeats, so each header
            // must appear exactly once.
            Assert.Equal("*", response.Headers.GetValues("Access-Control-Allow-Origin").Single());
            Assert.Equal("2520", response.Headers.GetValues("Access-Control-Max-Age").Single());
        }

        [Fact]
        public void GetManyByZipCode_MatchesSubstring_EmptyGivesNone()
        {
            var service = new LocationService();

            // Matching is by substring anywhere in the code, so "10021" and "90210" also count,
            // and Assert.Equal compares them in the order the service returns.
            var zipCodes = service.GetManyByZipCode("021").Select(l => l.ZipCode);

            Assert.Equal(new[] { "02108", "02109", "02115", "02138", "10021", "90210" }, zipCodes);
            // An empty pattern yields nothing, even though every code contains the empty string.
            Assert.Empty(service.GetManyByZipCode(""));
        }

        [Fact]
        public void SessionExtensions_RoundTripsJson_MissingKeyGivesNull()
        {
            var cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
            // The session sits directly on an in-memory distributed cache, so the helpers run
            // without a request pipeline.
            var session = new DistributedSession(cache, "session", TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);

            session.SetObjectAsJson("location", new LocationModel { ZipCode = "02108", City = "Boston" });

            Assert.Equal("Boston", session.GetObjectFromJson<LocationModel>("location").City);
            // A key that was never set must come back as null rather than throw.
            Assert.Null(session.GetObjectFromJson<LocationModel>("missing"));
        }
    }
}

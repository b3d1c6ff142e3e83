/*
 * Entry point that builds and runs the generic host with web defaults. It listens for HTTP on port
 * 5000 and HTTPS on port 5001 on all IPv4 interfaces, and leaves service registration and pipeline
 * setup to Startup.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Security.Cryptography.X509Certificates;

namespace POCDistance
{
    public class Program
    {
        public static void Main(string[] args)
        {
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder => 
                {
                    webBuilder.UseUrls("http://0.0.0.0:5000","https://0.0.0.0:5001");
                    webBuilder.UseStartup<Startup>();
                });
    }
}

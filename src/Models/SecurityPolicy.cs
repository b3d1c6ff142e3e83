/*
 * Names of CORS policies, registered in Startup and selected by EnableCors on the controller.
 */
namespace POCDistance.Models
{
    public class SecurityPolicy
    {
        public const string SiteCorsPolicy = "SiteCors";
        public const string CoreCorsPolicy = "CoreCors";
    }
}

/*
 * Stores and reads arbitrary objects in an ASP.NET Core session as JSON strings using
 * System.Text.Json.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Http;

namespace POCDistance.Util
{
    public static class SessionExtensions
    {
        public static void SetObjectAsJson(this ISession session, string key, object value)
        {
            session.SetString(key, JsonSerializer.Serialize(value));
        }

        public static T GetObjectFromJson<T>(this ISession session, string key)
        {
            var value = session.GetString(key);

            // A missing key returns default(T), e.g. null for a class or 0 for int, instead of
            // throwing.
            return value == null ? default(T) : JsonSerializer.Deserialize<T>(value);
        }
    }
}

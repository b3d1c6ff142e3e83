/*
 * Response body for failed requests, pairing an HTTP status code with a message.
 */
namespace POCDistance.Models
{
    public class ErrorModel
    {
        public int Status { get; set; }
        public string Message { get; set; }
    }
}

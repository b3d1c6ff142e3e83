/*
 * Result of a distance lookup: the distance as text, a descriptive sentence and both city names.
 */
namespace POCDistance.Models
{
    public class DistanceModel
    {
        public string Distance { get; set; }
        public string Unit { get; set; }
        public string FromCity { get; set; }
        public string ToCity { get; set; }
    }
}

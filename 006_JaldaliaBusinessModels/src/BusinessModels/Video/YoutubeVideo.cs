/*
 * Holds a video's embed details: URLs, title, author and provider, type and version, size and
 * thumbnail size, and the embed HTML. The lowercase snake-case property names bind to same-named
 * JSON keys without attributes.
 */
namespace Jaldalia.Business.Models.BusinessModels.Video
{
    public class YoutubeVideo
    {
        public string url { get; set; }
        public int thumbnail_height { get; set; }
        public string version { get; set; }
        public int thumbnail_width { get; set; }
        public int width { get; set; }
        public string provider_name { get; set; }
        public string author_url { get; set; }
        public string author_name { get; set; }
        public string thumbnail_url { get; set; }
        public string title { get; set; }
        public string provider_url { get; set; }
        public string type { get; set; }
        public int height { get; set; }
        public string html { get; set; }
    }
}

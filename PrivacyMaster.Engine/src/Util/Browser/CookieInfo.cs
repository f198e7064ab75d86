/*
 * Holds one cookie's Id string and the browser it came from.
 */
namespace Util.Browser
{
    public class CookieInfo
    {
        public string Id { get; set; }

        public BrowserType Browser { get; set; }
    }
}

/*
 * Identifies which browser a Browser reads; Internet Explorer is the only member.
 */
namespace Util.Browser
{
    public enum BrowserType
    {
        InternetExplorer
    }
}

/*
 * Lists and deletes cookie records in a folder of cookie text files, and keeps a snapshot of their
 * Ids in a separate storage file. SaveCookies writes every complete record's Id to that file and
 * reads it back; RemoveCookies rewrites each cookie file without the matching records. Both parse
 * through Records and key by Id, so stored Ids and file records match.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace Util.Browser
{
    /// <summary>
    /// Reads and removes the cookies of one browser, kept as Internet Explorer's cookie text files: each
    /// *.txt file holds records of nine lines (name, value, host/path, flags, four time words, and a
    /// closing line "*"). A cookie's Id is name@host/path.
    /// </summary>
    public class Browser
    {
        private string cookieFolder;

        public Browser(BrowserType browserType, string cookieFolder)
        {
            BrowserType = browserType;
            this.cookieFolder = cookieFolder;
        }

        public BrowserType BrowserType { get; }

        public List<CookieInfo> ReadCookies(string storagePath)
        {
            if (!File.Exists(storagePath))
            {
                return new List<CookieInfo>();
            }
            return File.ReadAllLines(storagePath).Select(id => new CookieInfo { Id = id, Browser = BrowserType }).ToList();
        }

        public List<CookieInfo> SaveCookies(string storagePath)
        {
            // Reading the file back makes the result exactly what a later ReadCookies returns.
            File.WriteAllLines(storagePath, Directory.GetFiles(cookieFolder, "*.txt").SelectMany(Records).Select(Id));
            return ReadCookies(storagePath);
        }

        public void ResetCookies(string storagePath)
        {
            File.Delete(storagePath);
        }

        public void RemoveCookies(List<CookieInfo> cookies)
        {
            foreach (string file in Directory.GetFiles(cookieFolder, "*.txt"))
            {
                // Matching compares Id only; the Browser of the given cookies is ignored.
                List<string[]> kept = Records(file).Where(record => !cookies.Any(cookie => cookie.Id == Id(record))).ToList();
                if (kept.Count == 0)
                {
                    File.Delete(file);
                }
                else
                {
                    // Incomplete trailing lines are dropped, since Records never returns them.
                    File.WriteAllLines(file, kept.SelectMany(record => record));
                }
            }
        }

        private static string Id(string[] record)
        {
            return record[0] + "@" + record[2];
        }

        private static IEnumerable<string[]> Records(string file)
        {
            string[] lines = File.ReadAllLines(file);
            // All nine lines must exist: 20 lines give records at 0 and 9, leaving 2 unread.
            for (int i = 0; i + 8 < lines.Length; i += 9)
            {
                yield return lines.Skip(i).Take(9).ToArray();
            }
        }
    }
}

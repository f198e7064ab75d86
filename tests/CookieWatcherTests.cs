/*
 * Tests CookieWatcher on real files in a fresh temporary folder per test instance; the baseline
 * file sits in the same folder, and without a .txt extension it is never read as cookies. The
 * tests expect that a poll reports only cookies absent from the baseline, an unchanged poll leaves
 * NewCookies null, the baseline outlives the watcher, removal deletes emptied cookie files and
 * keeps unremoved cookies as the baseline, and a smaller read becomes the new baseline.
 */
using System;
using System.IO;
using System.Linq;
using PrivacyMaster.Engine;
using Util.Browser;
using Xunit;

public class CookieWatcherTests
{
    private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

    private CookieWatcher Watcher()
    {
        return new CookieWatcher(new Browser(BrowserType.InternetExplorer, folder), Path.Combine(folder, "baseline"));
    }

    // Writes a cookie file of one record a name, each for host "x/", so that its Id is name@x/.
    private void Write(string file, params string[] names)
    {
        File.WriteAllLines(Path.Combine(folder, file), names.SelectMany(name => new[] { name, "v", "x/", "0", "1", "2", "3", "4", "*" }));
    }

    private static string Ids(CookieWatcher watcher)
    {
        // Joining with spaces lets one string assertion check both the Ids and their order.
        return string.Join(" ", watcher.NewCookies.Select(cookie => cookie.Id));
    }

    [Fact]
    public void ReportsCookiesAddedSinceTheBaseline()
    {
        Write("a.txt", "a");
        CookieWatcher watcher = Watcher();
        watcher.OnTimer();
        Write("b.txt", "b");
        watcher.OnTimer();
        Assert.True(watcher.IsChanged);
        Assert.Equal("b@x/", Ids(watcher));
        watcher.OnTimer();
        Assert.False(watcher.IsChanged);
        Assert.Null(watcher.NewCookies);
        Write("c.txt", "c");
        watcher = Watcher();
        watcher.OnTimer();
        // Only c is new here, so the earlier baseline was read back from its file by the fresh
        // watcher.
        Assert.Equal("c@x/", Ids(watcher));
    }

    [Fact]
    public void RemovesTheChosenCookiesAndKeepsTheRestAsTheBaseline()
    {
        Write("a.txt", "a", "b");
        Write("c.txt", "c");
        CookieWatcher watcher = Watcher();
        watcher.OnTimer();
        watcher.RemoveNewCookies(watcher.NewCookies.Where(cookie => cookie.Id != "b@x/").ToList());
        Assert.False(File.Exists(Path.Combine(folder, "c.txt")));
        Assert.Equal("b@x/", File.ReadAllText(Path.Combine(folder, "baseline")).Trim());
        watcher.OnTimer();
        Assert.Null(watcher.NewCookies);
    }

    [Fact]
    public void ASmallerReadReplacesTheBaseline()
    {
        Write("a.txt", "a");
        Write("b.txt", "b");
        CookieWatcher watcher = Watcher();
        watcher.OnTimer();
        File.Delete(Path.Combine(folder, "b.txt"));
        watcher.OnTimer();
        Write("b.txt", "b");
        watcher.OnTimer();
        Assert.Equal("b@x/", Ids(watcher));
    }
}

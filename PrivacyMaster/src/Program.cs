/*
 * Runs a window that watches the cookie folder named by the first argument against a baseline file
 * named by the second. Each second the timer polls the watcher and appends newly reported cookies
 * to a multi-select list; Remove deletes the selected ones.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PrivacyMaster.Engine;
using Util.Browser;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        CookieWatcher watcher = new CookieWatcher(new Browser(BrowserType.InternetExplorer, args[0]), args[1]);
        ListBox list = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, DisplayMember = "Id" };
        Button remove = new Button { Text = "Remove", Dock = DockStyle.Bottom };
        remove.Click += (sender, e) =>
        {
            watcher.RemoveNewCookies(list.SelectedItems.Cast<CookieInfo>().ToList());
            // The whole list is cleared, unselected cookies included.
            list.Items.Clear();
        };
        Timer timer = new Timer { Interval = 1000 };
        timer.Tick += (sender, e) =>
        {
            watcher.OnTimer();
            if (watcher.IsChanged)
            {
                list.Items.AddRange(watcher.NewCookies.ToArray());
            }
        };
        Form form = new Form { Icon = ResourceImages.GetIconResource() };
        form.Controls.Add(list);
        form.Controls.Add(remove);
        timer.Start();
        Application.Run(form);
    }
}

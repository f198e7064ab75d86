/*
 * Compares a browser's cookies against a baseline read at construction, reports cookies that
 * appear later, and deletes queued ones. Each timer poll matches the current cookies to the
 * baseline by Id, exposes unmatched ones through NewCookies and adds them to the baseline. Removal
 * takes two steps: queue cookies for this browser type, then delete them and rebuild the baseline
 * from what remains.
 */
using System.Collections.Generic;
using Util.Browser;
namespace PrivacyMaster.Engine
{
    public class CookieWatcher
    {
        private List<CookieInfo> originalCollection;
        private List<CookieInfo> scheduledForRemoval = new List<CookieInfo>();
        private List<CookieInfo> newCollection;
        private Browser browser;
        private string storagePath;
        private bool isChanged;

        public CookieWatcher(Browser browser, string storagePath)
        {
            this.storagePath = storagePath;
            this.browser = browser;
            if (this.browser != null)
            {
                originalCollection = this.browser.ReadCookies(storagePath);
            }
        }

        public bool IsChanged => isChanged;

        /// <summary>
        /// Only a larger or empty snapshot is compared by Id. With baseline A,B,C, a snapshot of
        /// A,B,C,D leaves D in NewCookies, sets IsChanged and grows the baseline to four. A
        /// snapshot of A,B replaces the baseline and clears IsChanged.
        /// </summary>
        public void OnTimer()
		{
			if (browser == null || originalCollection == null)
			{
				return;
			}
			newCollection = browser.SaveCookies(storagePath);
			if (newCollection.Count > originalCollection.Count || newCollection.Count <= 0)
			{
				foreach (CookieInfo item in originalCollection)
				{
					foreach (CookieInfo current in newCollection)
					{
						if (current.Id == item.Id)
						{
							newCollection.Remove(current);
							// Leaving the inner loop right after Remove keeps it from enumerating
							// the modified list.
							break;
						}
					}
				}
				// An empty snapshot also ends here, leaving NewCookies an empty list and IsChanged
				// false.
				isChanged = (newCollection.Count > 0);
				if (isChanged)
				{
					originalCollection.AddRange(newCollection);
				}
				return;
			}
			originalCollection.Clear();
			originalCollection.AddRange(newCollection);
			newCollection = null;
			isChanged = false;
		}

        /// <summary>
        /// IsChanged keeps its last value here.
        /// </summary>
        public void Reset()
        {
            originalCollection.Clear();
            newCollection = null;
            browser.ResetCookies(storagePath);
            scheduledForRemoval.Clear();
        }

        public void RemoveNewCookies()
        {
            if (scheduledForRemoval.Count > 0)
            {
                browser.RemoveCookies(scheduledForRemoval);
                // Reset clears the schedule after deletion; the cookies left become the baseline.
                Reset();
                originalCollection.AddRange(browser.SaveCookies(storagePath));
            }
        }

        /// <summary>
        /// Cookies from another browser type are skipped, and nothing is deleted until
        /// RemoveNewCookies runs.
        /// </summary>
        public void ScheduleCookiesForRemoval(List<CookieInfo> cookies)
        {
			foreach (CookieInfo cookieInfo in cookies)
			{
				if (cookieInfo.Browser != browser.BrowserType)
				{
					continue;
				}
				scheduledForRemoval.Add(cookieInfo);
			}
		}

		/// <summary>
		/// Uses the same filter as ScheduleCookiesForRemoval, then deletes at once if the queue is
		/// not empty.
		/// </summary>
		public void RemoveNewCookies(List<CookieInfo> cookies)
		{
			foreach (CookieInfo cookieInfo in cookies)
			{
				if (cookieInfo.Browser != browser.BrowserType)
				{
					continue;
                }
                scheduledForRemoval.Add(cookieInfo);
            }
            RemoveNewCookies();
        }

        public List<CookieInfo> NewCookies => newCollection;
    }
}

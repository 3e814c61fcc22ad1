// Stand-in for the browser automation library of the ArtOfTest.* namespaces, the browser and its
// Silverlight plug-in, with only what src/UnitTest1.cs calls. Pages are fetched over HTTP; the visual
// tree of a Silverlight object is the XAML that its source param names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Xml.Linq;

using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Silverlight.UI;

namespace ArtOfTest.Common.Win32 { }
namespace ArtOfTest.WebAii.Controls.Xaml { }
namespace ArtOfTest.WebAii.Controls.Xaml.Silverlight { }
namespace ArtOfTest.WebAii.Design { }
namespace ArtOfTest.WebAii.ObjectModel { }
namespace ArtOfTest.WebAii.Find { }
namespace ArtOfTest.WebAii.Win32 { }
namespace ArtOfTest.WebAii.Win32.Dialogs { }

namespace ArtOfTest.WebAii.TestTemplates
{
    public class BaseTest
    {
        public Manager Manager { get; } = new Manager();

        public Browser ActiveBrowser => Manager.Browsers.LastOrDefault();

        public void CleanUp()
        {
            Manager.Browsers.ForEach(browser => browser.Close());
            Manager.Browsers.Clear();
        }
    }
}

namespace ArtOfTest.WebAii.Core
{
    public enum BrowserType { InternetExplorer }

    public class Manager
    {
        internal readonly List<Browser> Browsers = new List<Browser>();

        public void LaunchNewBrowser(BrowserType type) => Browsers.Add(new Browser());
    }

    public class Browser
    {
        private readonly HttpClient http = new HttpClient();

        internal Uri Url;
        internal string Html;

        public void NavigateTo(string url) => Html = Get(Url = new Uri(url));

        internal string Get(Uri url) => http.GetStringAsync(url).GetAwaiter().GetResult();

        internal void Close() => http.Dispose();
    }
}

namespace ArtOfTest.WebAii.Silverlight
{
    public static class SilverlightAppFinder
    {
        private static readonly Regex SilverlightObject = new Regex(
            "<object[^>]*x-silverlight[^>]*>(?:(?!</object>).)*?<param\\s+name=\"source\"\\s+value=\"([^\"]*)\"", RegexOptions.Singleline);

        // One app for each Silverlight object on the loaded page, in page order.
        public static IList<SilverlightApp> SilverlightApps(Browser browser) =>
            SilverlightObject.Matches(browser.Html)
                .Select(match => new SilverlightApp(() => browser.Get(new Uri(browser.Url, match.Groups[1].Value))))
                .ToList();
    }

    public class SilverlightApp
    {
        private readonly Func<string> readXaml;

        internal SilverlightApp(Func<string> readXaml)
        {
            this.readXaml = readXaml;
            RefreshVisualTrees();
        }

        public Finder Find { get; private set; }

        public void RefreshVisualTrees() => Find = new Finder(XElement.Parse(readXaml()));
    }

    public class Finder
    {
        private readonly XElement tree;

        internal Finder(XElement tree) => this.tree = tree;

        // The first element of T's type in the visual tree; null when it has none.
        public T ByType<T>() where T : Control, new()
        {
            XElement element = tree.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == typeof(T).Name);
            return element == null ? null : new T { Element = element };
        }
    }
}

namespace ArtOfTest.WebAii.Silverlight.UI
{
    public abstract class Control
    {
        internal XElement Element;
    }

    public class ComboBox : Control
    {
        private bool open;

        // Filled by Refresh once the list has been opened.
        public IReadOnlyList<ComboBoxItem> Items { get; private set; } = Array.Empty<ComboBoxItem>();

        // The selected item's text; empty when nothing is selected.
        public string Text => ReadItems().ElementAtOrDefault((int?)Element.Attribute("SelectedIndex") ?? -1)?.ItemText ?? "";

        // The stand-in opens a list one way only, so the flag changes nothing.
        public void OpenDropDown(bool flag) => open = true;

        public void Refresh() => Items = open ? ReadItems().ToList() : Array.Empty<ComboBoxItem>();

        private IEnumerable<ComboBoxItem> ReadItems() => Element.Elements()
            .Where(e => e.Name.LocalName == "ComboBoxItem")
            .Select(e => new ComboBoxItem { ItemText = (string)e.Attribute("Content") });
    }

    public class ComboBoxItem
    {
        public string ItemText { get; internal set; }
    }
}

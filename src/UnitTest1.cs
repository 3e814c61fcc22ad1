using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;

using Microsoft.VisualStudio.TestTools.UnitTesting;

using ArtOfTest.Common.Win32;
using ArtOfTest.WebAii.Controls.Xaml;
using ArtOfTest.WebAii.Controls.Xaml.Silverlight;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Design;
using ArtOfTest.WebAii.ObjectModel;
using ArtOfTest.WebAii.Find;
using ArtOfTest.WebAii.Win32;
using ArtOfTest.WebAii.Win32.Dialogs;
using ArtOfTest.WebAii.Silverlight;
using ArtOfTest.WebAii.Silverlight.UI;
using ArtOfTest.WebAii.TestTemplates;

namespace TestProject1
{
    /// <summary>
    /// WebAii test class that uses UnitTesting (http://msdn.microsoft.com/en-us/library/ms243147.aspx) 
    /// for Assertions and for running the tests.
    /// </summary>
    [TestClass()]
    public class UnitTest1 : BaseTest
    {
        private TestContext testContextInstance = null;

        /// <summary>
        /// Gets or sets the test context which provides information about
        /// and functionality for the current test run.
        /// </summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        #region [ Test Attributes ]

        /// <summary>
        /// Code that will run after each test method within this test class. This method
        /// should be used to uninitialize values needed by the tests.
        ///
        /// IMPORTANT: This method tries to clean up the browsers left open by your test run.
        /// </summary>
        [TestCleanup()]
        public void MyTestCleanup()
        {
            // Runs after every test method, so each test starts from a newly launched browser.
            CleanUp();
        }

        #endregion

        [TestMethod]
        public void FindByTextContent_ComboBox()
        {
            // Launch new Browser Window
            Manager.LaunchNewBrowser(BrowserType.InternetExplorer);

            // Navigate to the page that hosts the Silverlight application. 
            // NOTE: you may want to get this URL from a configuration file.
            ActiveBrowser.NavigateTo("http://localhost:16696/SilverlightApplication1TestPage.aspx");

            // Indexing at zero throws if the page hosts no Silverlight application, and picks the
            // first one when there are several.
            SilverlightApp sl = SilverlightAppFinder.SilverlightApps(ActiveBrowser)[0];
            ComboBox comboBox = sl.Find.ByType<ComboBox>();

            // Passes only while nothing is selected, because the expected text is the placeholder
            // prompt, not a day.
            Assert.AreEqual("<Select Day>", comboBox.Text);
        }

        [TestMethod]
        public void SelectByTextContent_ComboBox()
        {
            // Launch new Browser Window
            Manager.LaunchNewBrowser(BrowserType.InternetExplorer);

            // Navigate to the page that hosts the Silverlight application. 
            // NOTE: you may want to get this URL from a configuration file.
            ActiveBrowser.NavigateTo("http://localhost:16696/SilverlightApplication1TestPage.aspx");

            SilverlightApp sl = SilverlightAppFinder.SilverlightApps(ActiveBrowser)[0];

            // Refreshing the visual trees before the search lets Find see the element tree the
            // page has built so far.
            sl.RefreshVisualTrees();
            ComboBox comboBox = sl.Find.ByType<ComboBox>();


            Assert.IsNotNull(comboBox);

            // Opening the list comes before reading Items; Refresh then rereads the control so the
            // items match the opened list.
            comboBox.OpenDropDown(true);
            comboBox.Refresh();

            // FirstOrDefault yields null when no item has the placeholder text, and nothing here
            // checks the result, so this test fails only if opening the list throws.
            var item = comboBox.Items.Where(i => i.ItemText == "<Select Day>").FirstOrDefault();

        }
    }
}

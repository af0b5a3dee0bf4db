/*
 * Exercises frmMain without the network: each test writes sample pages to temporary files, points
 * a site's ViewURL at them, calls CheckSite or CheckSites directly, and asserts on the parsed
 * fields and the window's labels. xUnit builds a new instance for each test, so every test starts
 * with a fresh frmMain and its site state, and Dispose reloads the stored settings to drop that
 * test's in-memory edits. The static constructor gives the whole run its own settings folder. The
 * email test answers alerts with a minimal SMTP responder on loopback, and the options test drives
 * frmOptions through its Shown event.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using woot.Properties;
using Xunit;

namespace woot.Tests
{
    public class frmMainTests : IDisposable
    {
        /// <summary>
        /// Page for site 0: its order link has a relative href, which the expected purchase address
        /// turns into an absolute one on the site's host.
        /// </summary>
        const string strWootPage = @"<h3 id=""ctl00_ContentPlaceHolder_TitleHeader"">Toaster</h3>
<img src=""http://www.woot.com/Images/Sale/t.jpg"" alt="""" />
<div class=""price""><span id=""PriceSpan"">$9.99</span></div>
<dd id=""ConditionSpan"">Used</dd>
<a id=""ctl00_ContentPlaceHolder_OrderButton2"" class=""one"" href=""WantOne.aspx?id=42"">I want one!</a>";
        /// <summary>
        /// Page for site 1 has no condition field, and the test expects the condition "New" for it.
        /// </summary>
        const string strSteepAndCheapPage = "<div id=\"rCol\">\n\t<h2>Jacket</h2>\n\t<div id=\"p\"><div class=\"lowPrice\">$49.95</div></div><div class=\"subTitle\">x</div></div>\n"
            + "<img src=\"http://images.steepandcheap.com/images/items/large/j.jpg\" alt=\"\" />";
        /// <summary>
        /// Page for site 2 gives a root-relative image path, expected back as a full address on the
        /// site's host.
        /// </summary>
        const string strMidnightBoxPage = "<div id=\"ProductFlashWrapper\"><img src=\"/img/l.jpg\" alt=\"\" /></div>\n<div id=\"ProductInformation\">\n<h3>Lamp</h3>\n<form></form>\n"
            + "<div id=\"ProductPricing\"><h1>$12.50</h1></div>\n<tr><th>Condition:</th><td>Refurbished</td></tr><tr><th>Package:</th></tr>";
        /// <summary>
        /// The expected purchase address for site 3 keeps only the link's cid parameter, with
        /// &amp;amp; in the href left out.
        /// </summary>
        const string strYugsterPage = "<span class=\"divOfferTitle\">Bottle</span>\n<img src=\"http://www.yugster.com/pimages/b.gif\" />\n"
            + "<span id=\"ctl00_cphMainBody_ucProdView_lblYugsterPrice\">$7.00</span>\n<a href=\"actOrder.aspx?o=1&amp;cid=815\" class=\"buy\">Buy</a>";

        /// <summary>
        /// Created anew for every test, so LastUpdate and LastItem never carry over from one test
        /// to the next.
        /// </summary>
        frmMain objMain = new frmMain();

        // Each run saves its settings in a new folder (Mono keeps them under XDG_DATA_HOME), so a
        // save starts from the defaults, as on a new machine.
        static frmMainTests()
        {
            // The Guid makes the folder new for each run, so saved settings from an earlier run
            // are never read back.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "woot-test-" + Guid.NewGuid()));
        }

        // Settings changed by a test live in memory only and are read back from storage after it.
        // The sound alert is off: with no sound card, Mono's player keeps a core busy.
        public frmMainTests()
        {
            Settings.Default.QuickBuyAudioAlert = false;
        }

        public void Dispose()
        {
            // Reload replaces the in-memory values with the stored ones, undoing whatever the test
            // changed without saving.
            Settings.Default.Reload();
        }

        // Answers one SMTP session on the listener and returns the message it was sent.
        static string ReceiveMail(TcpListener objListener)
        {
            using (TcpClient objClient = objListener.AcceptTcpClient())
            using (StreamReader sr = new StreamReader(objClient.GetStream()))
            using (StreamWriter sw = new StreamWriter(objClient.GetStream()))
            {
                sw.AutoFlush = true;
                // The server greeting comes first; the client waits for it before sending any
                // command.
                sw.Write("220 localhost\r\n");
                string strMessage = "", strLine;
                // Reads one command per line until QUIT or until the client disconnects.
                while ((strLine = sr.ReadLine()) != null && strLine != "QUIT")
                {
                    if (strLine == "DATA")
                    {
                        sw.Write("354 go on\r\n");
                        // Message lines, headers included, are collected up to the lone dot, so
                        // the result holds lines such as "Subject: Kettle".
                        while ((strLine = sr.ReadLine()) != ".")
                            strMessage += strLine + "\n";
                    }
                    // Every command, and the end of the data, gets a plain 250, which is enough
                    // for the client to carry on.
                    sw.Write("250 ok\r\n");
                }
                // Closes the session after QUIT; only this one session is answered, so a later
                // send finds nobody accepting it.
                sw.Write("221 bye\r\n");
                return strMessage;
            }
        }

        // Writes the page to a file and points the site at it, so the check fetches it as it would the site.
        void ServePage(int intSite, string strPage)
        {
            // One file per site index lets all four sites serve pages at once.
            string strPath = Path.Combine(Path.GetTempPath(), "woot-test-" + intSite + ".html");
            File.WriteAllText(strPath, strPage);
            // A file URI, so the check fetches the page as it would a web address.
            objMain.objSites[intSite].ViewURL = new Uri(strPath).AbsoluteUri;
        }

        /// <summary>
        /// Each row is site index, page, then the expected title, price, condition, image and
        /// purchase address; every row expects the status "In-Stock!". The rows that append a
        /// second item block show that only the first item on a page is read.
        /// </summary>
        [Theory]
        [InlineData(0, strWootPage, "Toaster", "$9.99", "Used", "http://www.woot.com/Images/Sale/t.jpg", "http://www.woot.com/WantOne.aspx?id=42")]
        [InlineData(1, strSteepAndCheapPage, "Jacket", "$49.95", "New", "http://images.steepandcheap.com/images/items/large/j.jpg", "http://www.steepandcheap.com/")]
        [InlineData(1, strSteepAndCheapPage + "\n<div id=\"rCol\"><h2>Gloves</h2><div id=\"q\"><div class=\"lowPrice\">$5</div></div><div class=\"subTitle\">y</div>", "Jacket", "$49.95", "New", "http://images.steepandcheap.com/images/items/large/j.jpg", "http://www.steepandcheap.com/")]
        [InlineData(2, strMidnightBoxPage, "Lamp", "$12.50", "Refurbished", "http://www.midnightbox.com/img/l.jpg", "https://www.midnightbox.com/checkout/cart")]
        [InlineData(2, strMidnightBoxPage + "\n<h3>Desk</h3><form></form><h1>$1</h1><tr><th>Condition:</th><td>Used</td></tr><tr><th>Package:</th></tr>", "Lamp", "$12.50", "Refurbished", "http://www.midnightbox.com/img/l.jpg", "https://www.midnightbox.com/checkout/cart")]
        [InlineData(3, strYugsterPage, "Bottle", "$7.00", "New", "http://www.yugster.com/pimages/b.gif", "https://www.yugster.com/actOrder.aspx?cid=815")]
        public void CheckShowsEveryFieldOfTheSitesPage(int intSite, string strPage, string strTitle, string strPrice, string strCondition, string strImage, string strPurchaseURL)
        {
            ServePage(intSite, strPage);
            objMain.CheckSite(intSite);

            clsItemProperties objSite = objMain.objSites[intSite];
            Assert.Equal(new[] { strTitle, strPrice, strCondition, "In-Stock!", strImage, strPurchaseURL },
                new[] { objSite.Title, objSite.Price, objSite.Condition, objSite.Status, objSite.Image, objSite.PurchaseURL });
            // Confirms the parsed price also reaches the tab's details label.
            Assert.Contains("Price: " + strPrice, objMain.lblDetails[intSite].Text);
        }

        [Theory]
        [InlineData("I want one!", "In-Stock!")]
        [InlineData("I want one! (They're almost gone!)", "In-Stock!")]
        [InlineData("Sold out!", "Sold Out!")]
        public void WootStatusFollowsTheOrderLink(string strLink, string strStatus)
        {
            // Only the order link's text changes, so the status follows that text alone: the
            // "almost gone" wording still counts as in stock.
            ServePage(0, strWootPage.Replace("I want one!", strLink));
            objMain.CheckSite(0);
            Assert.Equal(strStatus, objMain.objSites[0].Status);
        }

        [Fact]
        public void NewItemOnlyWhenTheTitleChanges()
        {
            ServePage(0, strWootPage);
            objMain.CheckSite(0);
            // A second check of the same page does not count as new, since the title matches
            // LastItem.
            objMain.CheckSite(0);
            Assert.False(objMain.objSites[0].NewItem);

            ServePage(0, strWootPage.Replace("Toaster", "Kettle"));
            objMain.CheckSite(0);
            Assert.True(objMain.objSites[0].NewItem);
        }

        [Fact]
        public void OnlyEnabledSitesPastTheirIntervalAreChecked()
        {
            // Site 0 and site 3 are disabled; sites 1 and 2 both use a 60-second interval.
            Settings.Default.wootEnabled = false;
            Settings.Default.snInterval = 60;
            Settings.Default.mnInterval = 60;
            Settings.Default.yugEnabled = false;
            for (int intSite = 0; intSite < 4; intSite++)
                ServePage(intSite, "");
            // 61 seconds ago is past the 60-second interval, so site 1 is due; site 2, 30 seconds
            // ago, is not.
            objMain.objSites[1].LastUpdate = DateTime.Now.AddSeconds(-61);
            objMain.objSites[2].LastUpdate = DateTime.Now.AddSeconds(-30);
            // Taken before the check, so a site checked by it has LastUpdate at or after this
            // time.
            DateTime dtmBefore = DateTime.Now;

            objMain.CheckSites();

            // A disabled site is never checked, so it keeps its initial LastUpdate.
            Assert.Equal(DateTime.MinValue, objMain.objSites[0].LastUpdate);
            Assert.True(objMain.objSites[1].LastUpdate >= dtmBefore);
            Assert.True(objMain.objSites[2].LastUpdate < dtmBefore);
        }

        [Fact]
        public void NewItemIsEmailedOnlyWhereTheSitesChangeAlertIsOn()
        {
            // Port 25 because the alert's SMTP client gets only a host and uses the default port.
            TcpListener objListener = new TcpListener(IPAddress.Loopback, 25);
            objListener.Start();
            try
            {
                Settings.Default.QuickBuyAlertEmail = true;
                Settings.Default.QuickBuySmtp = "127.0.0.1";
                // The session runs on another thread because CheckSite sends the mail
                // synchronously and would otherwise wait on a responder that never answers.
                Task<string> tskMail = Task.Run(() => ReceiveMail(objListener));

                // With ChangeAlert off this check sends nothing, whether or not the item counts as
                // new.
                Settings.Default.wootChangeAlert = false;
                ServePage(0, strWootPage);
                objMain.CheckSite(0);
                Settings.Default.wootChangeAlert = true;
                // The title changes to Kettle with ChangeAlert on, so exactly one alert goes out.
                ServePage(0, strWootPage.Replace("Toaster", "Kettle"));
                objMain.CheckSite(0);

                // Waits up to ten seconds for the session to finish.
                Assert.True(tskMail.Wait(10000));
                Assert.Contains("Subject: Kettle\n", tskMail.Result);
                // The body names the machine it was sent from.
                Assert.Contains(Dns.GetHostName(), tskMail.Result);
                // A successful send leaves the status empty.
                Assert.Equal("", objMain.lblStatus.Text);

                // With the listener stopped the next send fails; the page goes back to Toaster so
                // the title changes again and the alert fires.
                objListener.Stop();
                ServePage(0, strWootPage);
                objMain.CheckSite(0);
                // The failure shows up as the status text instead of stopping the check.
                Assert.NotEqual("", objMain.lblStatus.Text);
            }
            finally
            {
                objListener.Stop();
            }
        }

        // Opens the options dialog, switches woot on or off in it, and answers it with OK or Cancel.
        static void AnswerOptions(bool blnWootEnabled, bool blnOK)
        {
            // ShowDialog blocks, so the edit and the button click happen in the Shown handler
            // while the dialog is up.
            frmOptions objOptions = new frmOptions();
            objOptions.Shown += delegate
            {
                // Changes the setting in memory as the property grid would; the click then closes
                // the dialog, and its FormClosed handler saves or reloads.
                Settings.Default.wootEnabled = blnWootEnabled;
                (blnOK ? objOptions.btnOK : objOptions.btnCancel).PerformClick();
            };
            objOptions.ShowDialog();
        }

        [Fact]
        public void OptionsOKSavesWhatTheChecksFollowAndCancelDropsTheEdits()
        {
            for (int intSite = 0; intSite < 4; intSite++)
                ServePage(intSite, "");
            // OK with site 0 switched off saves that value; the Cancel that follows, with it
            // switched back on, reloads the saved off value.
            AnswerOptions(false, true);
            AnswerOptions(true, false);
            Assert.False(Settings.Default.wootEnabled);
            // A setting never edited still reads its default after the save, showing each value
            // was written out.
            Assert.Equal("youremail@youremail.com", Settings.Default.QuickBuyEmail);

            // The check follows the saved setting: site 0 stays unchecked, while site 1, never
            // checked, is due at once.
            objMain.CheckSites();
            Assert.Equal(DateTime.MinValue, objMain.objSites[0].LastUpdate);
            Assert.NotEqual(DateTime.MinValue, objMain.objSites[1].LastUpdate);
        }
    }
}

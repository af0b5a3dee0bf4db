/*
 * Shows each deal site's current item on its own tab and keeps it fresh: a one-second timer calls
 * CheckSites, which reads each site's prefixed settings and passes every enabled, due site to
 * CheckSite. CheckSite fetches the page once, lets the site object parse every field from that
 * text, fills the tab's picture, link and details label, and calls Alert when the title has
 * changed and the site's ChangeAlert setting is on. The site objects, the prefix and name arrays
 * and the tab control arrays all share one site index. The title link and Quick Buy button open
 * the site's latest addresses through OpenAddress.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Net.Mail;
using System.Windows.Forms;

namespace woot
{
    /// <summary>
    /// Main window: one tab per deal site, each site checked again once its interval has passed.
    /// </summary>
    class frmMain : Form
    {
        /// <summary>
        /// Shared by every check; CheckSite asks it for a site's raw page text.
        /// </summary>
        internal clsWeb objWeb = new clsWeb();
        /// <summary>
        /// The order here fixes each site's index, which must line up with strPrefixes, strNames
        /// and the control arrays below.
        /// </summary>
        internal clsItemProperties[] objSites = {
            new clsWoot("http://www.woot.com/"),
            new clsSteepAndCheap("http://www.steepandcheap.com/"),
            new clsMidnightBox("http://www.midnightbox.com/"),
            new clsYugster("http://www.yugster.com/") };

        // Each site's settings are named with its prefix, e.g. wootInterval, snEnabled.
        string[] strPrefixes = { "woot", "sn", "mn", "yug" };
        string[] strNames = { "Woot", "Steep and Cheap", "MidnightBox", "Yugster" };

        TabControl tabSites = new TabControl();
        /// <summary>
        /// Sized for four sites: AddSiteTab and CheckSite index these by site number, so adding a
        /// site means growing every four-element array with it.
        /// </summary>
        PictureBox[] picImages = new PictureBox[4];
        LinkLabel[] lnkTitles = new LinkLabel[4];
        internal Label[] lblDetails = new Label[4];
        internal Label lblStatus = new Label();
        Timer tmrCheck = new Timer();

        public frmMain()
        {
            Text = "woot";
            ClientSize = new Size(520, 260);
            tabSites.Dock = DockStyle.Fill;
            for (int intSite = 0; intSite < objSites.Length; intSite++)
                AddSiteTab(intSite);
            Controls.Add(tabSites);
            lblStatus.Dock = DockStyle.Bottom;
            Controls.Add(lblStatus);
            MenuStrip mnuMain = new MenuStrip();
            mnuMain.Items.Add("Options...", null, delegate
            {
                using (frmOptions objOptions = new frmOptions())
                    objOptions.ShowDialog(this);
            });
            Controls.Add(mnuMain);

            // The timer only paces the schedule; each site's own interval, in whole seconds,
            // decides whether a tick checks it, so a site is checked within about a second of
            // falling due.
            tmrCheck.Interval = 1000;
            tmrCheck.Tick += delegate { CheckSites(); };
            // The first check runs at load, before the timer starts, so the tabs are filled
            // without waiting for a tick.
            Load += delegate { CheckSites(); tmrCheck.Start(); };
        }

        void AddSiteTab(int intSite)
        {
            TabPage tabSite = new TabPage(strNames[intSite]);

            picImages[intSite] = new PictureBox();
            picImages[intSite].SetBounds(8, 8, 160, 160);
            picImages[intSite].SizeMode = PictureBoxSizeMode.Zoom;
            // With WaitOnLoad the picture loads synchronously as soon as ImageLocation is set,
            // which is why CheckSite wraps that assignment in a try.
            picImages[intSite].WaitOnLoad = true;

            lnkTitles[intSite] = new LinkLabel();
            lnkTitles[intSite].SetBounds(176, 8, 330, 40);
            // intSite is this call's own parameter, so each tab's handler keeps its own site; the
            // address is read at click time, so it follows the latest check.
            lnkTitles[intSite].LinkClicked += delegate { OpenAddress(objSites[intSite].ViewURL); };

            lblDetails[intSite] = new Label();
            lblDetails[intSite].SetBounds(176, 56, 330, 80);

            Button btnQuickBuy = new Button();
            btnQuickBuy.Text = "Quick Buy";
            btnQuickBuy.SetBounds(176, 144, 100, 26);
            btnQuickBuy.Click += delegate { OpenAddress(objSites[intSite].PurchaseURL); };

            tabSite.Controls.AddRange(new Control[] { picImages[intSite], lnkTitles[intSite], lblDetails[intSite], btnQuickBuy });
            tabSites.TabPages.Add(tabSite);
        }

        /// <summary>
        /// Checks every enabled site whose interval, in seconds, has passed since its last update.
        /// The settings are read each time, so edited settings take effect at the next tick.
        /// </summary>
        internal void CheckSites()
        {
            for (int intSite = 0; intSite < objSites.Length; intSite++)
            {
                clsItemProperties objSite = objSites[intSite];
                // The interval is copied onto the site before the due test below uses it; the
                // settings indexer returns object, so a stored value of another type fails at this
                // cast.
                objSite.UpdateInterval = (int)Properties.Settings.Default[strPrefixes[intSite] + "Interval"];
                // Example: with interval 60 and last update 10:00:00 the site is checked on the
                // first tick at or after 10:01:00; a disabled site is skipped whatever its time.
                if ((bool)Properties.Settings.Default[strPrefixes[intSite] + "Enabled"]
                    && DateTime.Now >= objSite.LastUpdate.AddSeconds(objSite.UpdateInterval))
                    CheckSite(intSite);
            }
        }

        internal void CheckSite(int intSite)
        {
            clsItemProperties objSite = objSites[intSite];
            // One fetch per check; all six parse calls below read this same text.
            string strRawText = objWeb.GetRawData(objSite.ViewURL);

            objSite.Title = objSite.ParseTitle(strRawText);
            objSite.Price = objSite.ParsePrice(strRawText);
            objSite.Condition = objSite.ParseCondition(strRawText);
            objSite.Status = objSite.ParseStatus(strRawText);
            objSite.Image = objSite.ParseImage(strRawText);
            objSite.PurchaseURL = objSite.ParsePurchaseURL(strRawText);
            objSite.LastUpdate = DateTime.Now;
            // NewItem has to be worked out before LastItem is overwritten: titles Toaster,
            // Toaster, Kettle give false on the second check and true on the third.
            objSite.NewItem = objSite.Title != objSite.LastItem;
            objSite.LastItem = objSite.Title;

            try
            {
                picImages[intSite].ImageLocation = objSite.Image;
            }
            catch (Exception)
            {
                // A picture that cannot be loaded is left out; the rest of the item still shows.
            }
            lnkTitles[intSite].Text = objSite.Title;
            // Alert copies this text into the email body, so it has to be set before Alert runs.
            lblDetails[intSite].Text = "Price: " + objSite.Price + "\nCondition: " + objSite.Condition
                + "\nStatus: " + objSite.Status + "\nLast update: " + objSite.LastUpdate;

            // An alert needs both a changed title and this site's ChangeAlert setting; a repeat of
            // the same item stays silent.
            if (objSite.NewItem && (bool)Properties.Settings.Default[strPrefixes[intSite] + "ChangeAlert"])
                Alert(intSite);
        }

        /// <summary>
        /// Plays a sound and emails the new item, as the QuickBuy settings ask. A failed send is
        /// shown in the window and checking goes on.
        /// </summary>
        void Alert(int intSite)
        {
            clsItemProperties objSite = objSites[intSite];
            if (Properties.Settings.Default.QuickBuyAudioAlert)
                SystemSounds.Exclamation.Play();
            if (!Properties.Settings.Default.QuickBuyAlertEmail)
                return;
            try
            {
                clsSystemInfo objSystemInfo = new clsSystemInfo();
                string strEmail = Properties.Settings.Default.QuickBuyEmail;
                // The message goes from and to the same configured address, with the details
                // label, the purchase address and this machine's name and IP in the body.
                MailMessage objMessage = new MailMessage(strEmail, strEmail, objSite.Title, objSite.Title + "\n"
                    + lblDetails[intSite].Text + "\nBuy: " + objSite.PurchaseURL
                    + "\nSent from " + objSystemInfo.GetHostName() + " (" + objSystemInfo.GetHostIP() + ")");
                // Only the host comes from settings, so the client connects on the default SMTP
                // port.
                using (SmtpClient objSmtp = new SmtpClient(Properties.Settings.Default.QuickBuySmtp))
                    objSmtp.Send(objMessage);
                // Clearing the status after a successful send removes any message left by an
                // earlier failure.
                lblStatus.Text = "";
            }
            catch (Exception x)
            {
                lblStatus.Text = x.Message;
            }
        }

        void OpenAddress(string strAddress)
        {
            try
            {
                // Hands the address to the system's default handler.
                Process.Start(strAddress);
            }
            catch (Win32Exception)
            {
                // When the shell cannot open the address directly, xdg-open is tried instead;
                // exceptions of any other type still reach the caller.
                Process.Start("xdg-open", strAddress);
            }
        }
    }
}

/*
 * Drives SettingsForm through ShowConfigurationSettings using Dialogs.Drive, working its controls
 * by name as a user would. Page one takes the account, Next reads the user's albums from the
 * site's feed on a background worker, and page two takes an existing album or a name for a new
 * one. The tests check the error boxes, which page is in front, and what the form writes into the
 * session and persistent documents, whether the dialog is confirmed or cancelled.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static DorleLia.Tests.Dialogs;

namespace DorleLia.Tests
{
    [Collection("site")]
    public class SettingsFormTests
    {
        private readonly DorleLiaPlugin plugin = new DorleLiaPlugin();

        private static XmlDocument NewSession()
        {
            // An empty ItemSet and no account or album elements, so any such element found later
            // was added by the form.
            XmlDocument session = new XmlDocument();
            session.LoadXml("<PhotoGalleryPublishSession><ItemSet /></PhotoGalleryPublishSession>");
            return session;
        }

        private bool ShowSettings(XmlDocument session, XmlDocument persist, Action<Form> act)
        {
            bool confirmed = false;
            // The result is true only when the dialog closed with OK; a Cancel click leaves it
            // false.
            Drive(() => confirmed = plugin.ShowConfigurationSettings(null, session, persist), f => f is SettingsForm, act);
            return confirmed;
        }

        private static void EnterAccount(Form form, string username)
        {
            Find<TextBox>(form, "usernameBox").Text = username;
            // The email is built from the username, so each account gets a matching address on one
            // fixed domain.
            Find<TextBox>(form, "emailBox").Text = username + "@example.com";
        }

        /// <summary>
        /// Clicks Next and waits until the album feed has been read.
        /// </summary>
        private static void ClickNext(Form form)
        {
            // The worker is private, so reflection reads it; Until pumps messages for up to ten
            // seconds, which lets the worker's completion run on this thread and open any error
            // box.
            BackgroundWorker worker = (BackgroundWorker)typeof(SettingsForm).GetField("backgroundWorker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            try
            {
                Find<Button>(form, "firstPageNext").PerformClick();
            }
            finally
            {
                // In finally so that a throwing click still waits for the load and leaves no load
                // running into the next step.
                Until(() => !worker.IsBusy);
            }
        }

        private static bool OnPageOne(Form form)
        {
            // In a WinForms control collection a lower index lies in front in z-order, so page one
            // is showing when its panel's index is below that of page two.
            return form.Controls.GetChildIndex(Find<Panel>(form, "settingsPanelFirstPage")) < form.Controls.GetChildIndex(Find<Panel>(form, "settingsPanelSecondPage"));
        }

        [Fact]
        public void AccountPageKeepsTheAccountWhileRememberMeIsTicked()
        {
            XmlDocument persist = new XmlDocument();
            XmlDocument session = NewSession();
            string blank = null;
            bool stayed = false;
            bool confirmed = ShowSettings(session, persist, form =>
            {
                Find<TextBox>(form, "usernameBox").Text = "alice";
                // Only the username is filled, so Next must refuse with the blank-field error and
                // stay on page one.
                blank = ErrorFrom(() => Find<Button>(form, "firstPageNext").PerformClick());
                stayed = OnPageOne(form);
                EnterAccount(form, "alice");
                Find<CheckBox>(form, "rememberBox").Checked = true;
                // Cancelling still leaves the account in the session and, with Remember ticked, in
                // the persistent document; no album element is written.
                Find<Button>(form, "cancelButton").PerformClick();
            });

            Assert.Equal("Username or email fields cannot be blank.", blank);
            Assert.True(stayed);
            Assert.False(confirmed);
            Assert.Null(session.LastChild["ExistingAlbumId"]);
            Assert.Null(session.LastChild["NewAlbumName"]);
            Assert.Equal("alice", session.LastChild["ShutterName"].InnerText);
            Assert.Equal("alice@example.com", session.LastChild["ShutterMail"].InnerText);
            Assert.Equal("alice", persist["PluginSettings"]["Username"].InnerText);
            Assert.Equal("alice@example.com", persist["PluginSettings"]["Email"].InnerText);

            string filled = null;
            ShowSettings(NewSession(), persist, form =>
            {
                // The second dialog reads the same persistent document, so the saved account and a
                // ticked Remember box are expected to come back.
                filled = Find<TextBox>(form, "usernameBox").Text + " " + Find<TextBox>(form, "emailBox").Text + " " + Find<CheckBox>(form, "rememberBox").Checked;
                Find<CheckBox>(form, "rememberBox").Checked = false;
                Find<Button>(form, "cancelButton").PerformClick();
            });

            Assert.Equal("alice alice@example.com True", filled);
            // Unticking Remember and cancelling empties the saved values but keeps their elements.
            Assert.Equal(string.Empty, persist["PluginSettings"]["Username"].InnerText);
            Assert.Equal(string.Empty, persist["PluginSettings"]["Email"].InnerText);
        }

        [Fact]
        public void NextListsTheUsersAlbumsAndSendsAnUnknownUserBackToPageOne()
        {
            string unknown = null;
            bool backOnPageOne = false;
            ShowSettings(NewSession(), new XmlDocument(), form =>
            {
                EnterAccount(form, "nobody");
                // The feed knows no such user, so the load ends in the "Invalid username." box and
                // the form returns to page one.
                unknown = ErrorFrom(() => ClickNext(form));
                backOnPageOne = OnPageOne(form);
                Find<Button>(form, "cancelButton").PerformClick();
            });

            Assert.Equal("Invalid username.", unknown);
            Assert.True(backOnPageOne);

            XmlDocument session = NewSession();
            // ErrorFrom returns null when no error box opens, since its timer never fires;
            // starting from "none" makes a null result show that ErrorFrom ran and saw no box.
            string dropped = "none";
            int albums = 0;
            ListViewItem first = null;
            bool confirmed = ShowSettings(session, new XmlDocument(), form =>
            {
                // Next, Back and Next again with the name mended, before the first load ends.
                EnterAccount(form, "nobody");
                Find<Button>(form, "firstPageNext").PerformClick();
                Find<Button>(form, "secondPageBack").PerformClick();
                EnterAccount(form, "alice");
                // The first load, for an unknown user, may finish after Back; its error must be
                // dropped, and only the second load fills the list.
                dropped = ErrorFrom(() => ClickNext(form));
                albums = Find<ListView>(form, "albumsView").Items.Count;
                first = Find<ListView>(form, "albumsView").Items[0];
                first.Selected = true;
                Find<Button>(form, "secondPageNext").PerformClick();
            });

            Assert.Null(dropped);
            Assert.Equal(1, albums);
            Assert.True(confirmed);
            Assert.Equal("Holiday", first.Text);
            // Tag holds the album id as a boxed int, so a string "1" would not be equal here.
            Assert.Equal(1, first.Tag);
            Assert.Equal("1", session.LastChild["ExistingAlbumId"].InnerText);
        }

        [Fact]
        public void AlbumPageWantsAnAlbumOrANewNameAndBackReturnsToPageOne()
        {
            XmlDocument session = NewSession();
            string neither = null;
            bool back = false;
            bool confirmed = ShowSettings(session, new XmlDocument(), form =>
            {
                EnterAccount(form, "alice");
                ClickNext(form);
                neither = ErrorFrom(() => Find<Button>(form, "secondPageNext").PerformClick());
                Find<Button>(form, "secondPageBack").PerformClick();
                back = OnPageOne(form);
                // A second Next reads the feed again after Back, before the new album name is
                // typed.
                ClickNext(form);
                Find<TextBox>(form, "newAlbumNameBox").Text = "Dunes";
                Find<Button>(form, "secondPageNext").PerformClick();
            });

            Assert.Equal("Either select an existing album or choose a name for a new one.", neither);
            Assert.True(back);
            Assert.True(confirmed);
            Assert.Equal("Dunes", session.LastChild["NewAlbumName"].InnerText);
            // A new album name is written alone; no ExistingAlbumId is added next to it.
            Assert.Null(session.LastChild["ExistingAlbumId"]);
        }
    }
}

/*
 * Runs a two-page wizard that collects a username and email, then an album choice, and writes the
 * results into two XML documents supplied by the caller. Both pages are panels stacked at the same
 * spot, and paging works by changing their z-order rather than their visibility. Leaving page one
 * starts a BackgroundWorker that fetches an RSS album list for the entered username and fills the
 * list view through Invoke calls on the UI thread. Closing the form saves or clears the remembered
 * credentials in PersistentXml and copies both fields into the last child of SessionXml. The
 * Upload button first appends the album choice there.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DorleLia
{
    /// <summary>
    /// A form that lets the user configure their DorleLia account information model and collects other settings necessary for the Live plug-in.
    /// </summary>
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the DorleLia Live Plugin's SettingsForm class.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets an XML document that provides the model for session-specific data.
        /// </summary>
        public XmlDocument SessionXml { get; set; }

        /// <summary>
        /// Gets or sets an XML document that provides the model for settings that should be persisted between sessions.
        /// </summary>
        public XmlDocument PersistentXml { get; set; }

        // Set when Next is clicked while an earlier album load still runs: that load's albums are
        // dropped, and the load starts again once it completes.
        private bool reloadAlbums;

        /// <summary>
        /// Fills the fields and checks Remember me only when the stored username is longer than two
        /// characters and the email is longer than three, so a stored name "ab" leaves the page
        /// blank. Expects PluginSettings with Username and Email children whenever PersistentXml is
        /// set.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            if (PersistentXml != null)
            {
                if (PersistentXml["PluginSettings"]["Username"].InnerText.Length > 2 &&
                    PersistentXml["PluginSettings"]["Email"].InnerText.Length > 3)
                {
                    rememberBox.Checked = true;
                    usernameBox.Text = PersistentXml["PluginSettings"]["Username"].InnerText;
                    emailBox.Text = PersistentXml["PluginSettings"]["Email"].InnerText;
                }
            }
        }

        /// <summary>
        /// Runs on every close, including Cancel as well as Upload, so the shared XML is updated
        /// even when the dialog result is not OK.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (PersistentXml != null)
            {
                if (rememberBox.Checked)
                {
                    PersistentXml["PluginSettings"]["Username"].InnerText = usernameBox.Text;
                    PersistentXml["PluginSettings"]["Email"].InnerText = emailBox.Text;
                }
                else
                {
                    // An exception from a missing element is swallowed here, so closing still goes
                    // ahead.
                    try
                    {
                        PersistentXml["PluginSettings"]["Username"].InnerText = string.Empty;
                        PersistentXml["PluginSettings"]["Email"].InnerText = string.Empty;
                    }
                    catch { }
                }
            }

            if (SessionXml != null)
            {
                // The elements are created only if absent and are reused afterwards, so a later
                // close overwrites the single ShutterName and ShutterMail rather than adding
                // duplicates.
                if (SessionXml.LastChild["ShutterName"] == null)
                {
                    SessionXml.LastChild.AppendChild(SessionXml.CreateElement("ShutterName"));
                }

                if (SessionXml.LastChild["ShutterMail"] == null)
                {
                    SessionXml.LastChild.AppendChild(SessionXml.CreateElement("ShutterMail"));
                }

                SessionXml.LastChild["ShutterName"].InnerText = usernameBox.Text;
                SessionXml.LastChild["ShutterMail"].InnerText = emailBox.Text;
            }
        }

        /// <summary>
        /// Only empty fields are rejected, so whitespace passes. Sending page one to the back
        /// reveals page two beneath it.
        /// </summary>
        private void firstPageNext_Click(object sender, EventArgs e)
        {
            if (usernameBox.Text != string.Empty && emailBox.Text != string.Empty)
            {
                settingsPanelFirstPage.SendToBack();
                albumsView.Items.Clear();
                // A worker from an earlier Next may still be running, and RunWorkerAsync throws
                // while busy. The flag instead makes that run drop its items, and the completion
                // handler starts a fresh load.
                if (backgroundWorker.IsBusy)
                {
                    reloadAlbums = true;
                }
                else
                {
                    backgroundWorker.RunWorkerAsync();
                }
            }
            else
            {
                MessageBox.Show("Username or email fields cannot be blank.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void secondPageBack_Click(object sender, EventArgs e)
        {
            // Bringing page one forward hides page two. The loaded albums stay until the next Next
            // clears them.
            settingsPanelFirstPage.BringToFront();
        }

        private void secondPageNext_Click(object sender, EventArgs e)
        {
            // A selected album takes precedence over a typed name. The Tag holds the album id that
            // the worker parsed as an int.
            if (albumsView.SelectedItems.Count > 0 || newAlbumNameBox.Text != string.Empty)
            {
                if (albumsView.SelectedItems.Count > 0)
                {
                    XmlElement existingAlbumId = SessionXml.CreateElement("ExistingAlbumId");
                    existingAlbumId.InnerText = albumsView.SelectedItems[0].Tag.ToString();
                    SessionXml.LastChild.AppendChild(existingAlbumId);
                }
                else
                {
                    XmlElement newAlbumName = SessionXml.CreateElement("NewAlbumName");
                    newAlbumName.InnerText = newAlbumNameBox.Text;
                    SessionXml.LastChild.AppendChild(newAlbumName);
                }

                // Setting OK before Close lets the caller tell an upload from a cancel.
                // FormClosing still runs afterwards and writes the user fields.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("Either select an existing album or choose a name for a new one.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the guidelines page through the shell's default handler for the address.
        /// </summary>
        private void submissionGuidelinesLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.photosite.example/Photos-Guidelines.cfm");
        }

        /// <summary>
        /// Runs on a worker thread, so each control update goes through Invoke. The escaped
        /// username is appended to the configured AlbumsUrl. DTDs are ignored, so a feed that
        /// carries a DOCTYPE still loads.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            XmlDocument albumDocument = new XmlDocument();
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader reader = XmlReader.Create(Properties.Settings.Default.AlbumsUrl + Uri.EscapeDataString(usernameBox.Text), readerSettings))
                {
                    albumDocument.Load(reader);
                }
            }
            catch
            {
                // On any load failure an error is shown and page one comes back, unless a reload
                // is pending, whose run reports its own result. The empty document then fails the
                // rss check below, so no items are added.
                this.Invoke(new MethodInvoker(() =>
                {
                    if (!reloadAlbums)
                    {
                        MessageBox.Show("Invalid username.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        settingsPanelFirstPage.BringToFront();
                    }
                }));
            }

            // Expects rss/channel/item elements, each with a title and a numeric id. A document
            // without rss or channel adds nothing.
            if (albumDocument["rss"] != null)
            {
                if (albumDocument["rss"]["channel"] != null)
                {
                    foreach (XmlElement node in albumDocument["rss"]["channel"])
                    {
                        if (node.LocalName == "item")
                        {
                            ListViewItem viewItem = new ListViewItem();
                            viewItem.Text = node["title"].InnerText;
                            viewItem.Tag = int.Parse(node["id"].InnerText);
                            viewItem.ImageIndex = 0;
                            viewItem.Font = new Font(this.Font.FontFamily, 11F, FontStyle.Regular);
                            // Items are added one at a time on the UI thread. The flag check drops
                            // them once a newer load has been requested, since the list was
                            // already cleared for it.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                if (!reloadAlbums)
                                {
                                    albumsView.Items.Add(viewItem);
                                    albumsView.Refresh();
                                }
                            }));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Here the worker is no longer busy, so it can be restarted. The flag is cleared first, so
        /// the new run's items are kept.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (reloadAlbums)
            {
                reloadAlbums = false;
                backgroundWorker.RunWorkerAsync();
            }
        }
    }
}

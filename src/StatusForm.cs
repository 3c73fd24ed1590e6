/*
 * Shows upload results in a modal dialog. DisplayResults is the only entry point because the
 * constructor is private, and it sets the session document before ShowDialog so that Load can read
 * it.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace DorleLia
{
    internal partial class StatusForm : Form
    {
        private XmlDocument sessionXml;

        private StatusForm()
        {
            InitializeComponent();
        }

        private void StatusForm_Load(object sender, EventArgs e)
        {
            // Each ItemSet child becomes one line; for example, OriginalFileName a.jpg with
            // UploadMessage Done gives "a.jpg - Done".
            foreach (XmlNode item in sessionXml.LastChild["ItemSet"].ChildNodes)
            {
                infoTextBox.Text += item["OriginalFileName"].InnerText + " - " + item["UploadMessage"].InnerText + Environment.NewLine;
            }
        }

        public static void DisplayResults(IWin32Window parent, XmlDocument sessionXml)
        {
            using (StatusForm statusForm = new StatusForm())
            {
                statusForm.sessionXml = sessionXml;
                statusForm.ShowDialog(parent);
            }
        }
    }
}

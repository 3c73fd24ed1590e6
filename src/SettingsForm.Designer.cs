namespace DorleLia
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.cancelButton = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.firstPageNext = new System.Windows.Forms.Button();
            this.settingsPanelFirstPage = new System.Windows.Forms.Panel();
            this.submissionGuidelinesLink = new System.Windows.Forms.LinkLabel();
            this.emailLabel = new System.Windows.Forms.Label();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.rememberBox = new System.Windows.Forms.CheckBox();
            this.emailBox = new System.Windows.Forms.TextBox();
            this.usernameBox = new System.Windows.Forms.TextBox();
            this.welcomeLabel = new System.Windows.Forms.Label();
            this.settingsPanelSecondPage = new System.Windows.Forms.Panel();
            this.createNewAlbumLabel = new System.Windows.Forms.Label();
            this.newAlbumNameBox = new System.Windows.Forms.TextBox();
            this.albumsView = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.secondPageBack = new System.Windows.Forms.Button();
            this.secondPageNext = new System.Windows.Forms.Button();
            this.albumsLabel = new System.Windows.Forms.Label();
            this.settingsPanelFirstPage.SuspendLayout();
            this.settingsPanelSecondPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(403, 330);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // firstPageNext
            // 
            this.firstPageNext.Location = new System.Drawing.Point(300, 330);
            this.firstPageNext.Name = "firstPageNext";
            this.firstPageNext.Size = new System.Drawing.Size(75, 23);
            this.firstPageNext.TabIndex = 1;
            this.firstPageNext.Text = "Next";
            this.firstPageNext.UseVisualStyleBackColor = true;
            this.firstPageNext.Click += new System.EventHandler(this.firstPageNext_Click);
            // 
            // settingsPanelFirstPage
            // 
            this.settingsPanelFirstPage.BackColor = System.Drawing.Color.Transparent;
            this.settingsPanelFirstPage.BackgroundImage = global::DorleLia.Properties.Resources.Branding;
            this.settingsPanelFirstPage.Controls.Add(this.submissionGuidelinesLink);
            this.settingsPanelFirstPage.Controls.Add(this.firstPageNext);
            this.settingsPanelFirstPage.Controls.Add(this.emailLabel);
            this.settingsPanelFirstPage.Controls.Add(this.usernameLabel);
            this.settingsPanelFirstPage.Controls.Add(this.rememberBox);
            this.settingsPanelFirstPage.Controls.Add(this.emailBox);
            this.settingsPanelFirstPage.Controls.Add(this.usernameBox);
            this.settingsPanelFirstPage.Controls.Add(this.welcomeLabel);
            this.settingsPanelFirstPage.Location = new System.Drawing.Point(0, 0);
            this.settingsPanelFirstPage.Name = "settingsPanelFirstPage";
            this.settingsPanelFirstPage.Size = new System.Drawing.Size(490, 365);
            this.settingsPanelFirstPage.TabIndex = 0;
            // 
            // submissionGuidelinesLink
            // 
            this.submissionGuidelinesLink.AutoSize = true;
            this.submissionGuidelinesLink.Location = new System.Drawing.Point(9, 269);
            this.submissionGuidelinesLink.Name = "submissionGuidelinesLink";
            this.submissionGuidelinesLink.Size = new System.Drawing.Size(144, 13);
            this.submissionGuidelinesLink.TabIndex = 8;
            this.submissionGuidelinesLink.TabStop = true;
            this.submissionGuidelinesLink.Text = "Image Submission Guidelines";
            this.submissionGuidelinesLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.submissionGuidelinesLink_LinkClicked);
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.BackColor = System.Drawing.Color.Transparent;
            this.emailLabel.Location = new System.Drawing.Point(99, 115);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(35, 13);
            this.emailLabel.TabIndex = 7;
            this.emailLabel.Text = "Email:";
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.BackColor = System.Drawing.Color.Transparent;
            this.usernameLabel.Location = new System.Drawing.Point(76, 89);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(58, 13);
            this.usernameLabel.TabIndex = 6;
            this.usernameLabel.Text = "Username:";
            // 
            // rememberBox
            // 
            this.rememberBox.AutoSize = true;
            this.rememberBox.BackColor = System.Drawing.Color.Transparent;
            this.rememberBox.Location = new System.Drawing.Point(140, 139);
            this.rememberBox.Name = "rememberBox";
            this.rememberBox.Size = new System.Drawing.Size(94, 17);
            this.rememberBox.TabIndex = 5;
            this.rememberBox.Text = "Remember me";
            this.rememberBox.UseVisualStyleBackColor = false;
            // 
            // emailBox
            // 
            this.emailBox.Location = new System.Drawing.Point(140, 112);
            this.emailBox.Name = "emailBox";
            this.emailBox.Size = new System.Drawing.Size(141, 20);
            this.emailBox.TabIndex = 4;
            // 
            // usernameBox
            // 
            this.usernameBox.Location = new System.Drawing.Point(140, 86);
            this.usernameBox.Name = "usernameBox";
            this.usernameBox.Size = new System.Drawing.Size(141, 20);
            this.usernameBox.TabIndex = 3;
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.AutoSize = true;
            this.welcomeLabel.BackColor = System.Drawing.Color.Transparent;
            this.welcomeLabel.Font = new System.Drawing.Font("Tahoma", 11F);
            this.welcomeLabel.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.welcomeLabel.Location = new System.Drawing.Point(40, 21);
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.Size = new System.Drawing.Size(174, 18);
            this.welcomeLabel.TabIndex = 2;
            this.welcomeLabel.Text = "Welcome to DorleLia.";
            // 
            // settingsPanelSecondPage
            // 
            this.settingsPanelSecondPage.BackColor = System.Drawing.Color.Transparent;
            this.settingsPanelSecondPage.BackgroundImage = global::DorleLia.Properties.Resources.Branding;
            this.settingsPanelSecondPage.Controls.Add(this.createNewAlbumLabel);
            this.settingsPanelSecondPage.Controls.Add(this.newAlbumNameBox);
            this.settingsPanelSecondPage.Controls.Add(this.albumsView);
            this.settingsPanelSecondPage.Controls.Add(this.secondPageBack);
            this.settingsPanelSecondPage.Controls.Add(this.secondPageNext);
            this.settingsPanelSecondPage.Controls.Add(this.albumsLabel);
            this.settingsPanelSecondPage.Location = new System.Drawing.Point(0, 0);
            this.settingsPanelSecondPage.Name = "settingsPanelSecondPage";
            this.settingsPanelSecondPage.Size = new System.Drawing.Size(490, 365);
            this.settingsPanelSecondPage.TabIndex = 3;
            // 
            // createNewAlbumLabel
            // 
            this.createNewAlbumLabel.AutoSize = true;
            this.createNewAlbumLabel.Location = new System.Drawing.Point(13, 239);
            this.createNewAlbumLabel.Name = "createNewAlbumLabel";
            this.createNewAlbumLabel.Size = new System.Drawing.Size(107, 13);
            this.createNewAlbumLabel.TabIndex = 11;
            this.createNewAlbumLabel.Text = "Or create a new one:";
            // 
            // newAlbumNameBox
            // 
            this.newAlbumNameBox.Location = new System.Drawing.Point(126, 236);
            this.newAlbumNameBox.Name = "newAlbumNameBox";
            this.newAlbumNameBox.Size = new System.Drawing.Size(352, 20);
            this.newAlbumNameBox.TabIndex = 10;
            // 
            // albumsView
            // 
            this.albumsView.LargeImageList = this.imageList;
            this.albumsView.Location = new System.Drawing.Point(15, 51);
            this.albumsView.MultiSelect = false;
            this.albumsView.Name = "albumsView";
            this.albumsView.Size = new System.Drawing.Size(462, 179);
            this.albumsView.TabIndex = 9;
            this.albumsView.UseCompatibleStateImageBehavior = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "camera-lens.jpg");
            // 
            // secondPageBack
            // 
            this.secondPageBack.Location = new System.Drawing.Point(223, 330);
            this.secondPageBack.Name = "secondPageBack";
            this.secondPageBack.Size = new System.Drawing.Size(75, 23);
            this.secondPageBack.TabIndex = 8;
            this.secondPageBack.Text = "Back";
            this.secondPageBack.UseVisualStyleBackColor = true;
            this.secondPageBack.Click += new System.EventHandler(this.secondPageBack_Click);
            // 
            // secondPageNext
            // 
            this.secondPageNext.Location = new System.Drawing.Point(300, 330);
            this.secondPageNext.Name = "secondPageNext";
            this.secondPageNext.Size = new System.Drawing.Size(75, 23);
            this.secondPageNext.TabIndex = 1;
            this.secondPageNext.Text = "Upload";
            this.secondPageNext.UseVisualStyleBackColor = true;
            this.secondPageNext.Click += new System.EventHandler(this.secondPageNext_Click);
            // 
            // albumsLabel
            // 
            this.albumsLabel.AutoSize = true;
            this.albumsLabel.BackColor = System.Drawing.Color.Transparent;
            this.albumsLabel.Font = new System.Drawing.Font("Tahoma", 11F);
            this.albumsLabel.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.albumsLabel.Location = new System.Drawing.Point(40, 21);
            this.albumsLabel.Name = "albumsLabel";
            this.albumsLabel.Size = new System.Drawing.Size(126, 18);
            this.albumsLabel.TabIndex = 2;
            this.albumsLabel.Text = "Choose an album:";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.firstPageNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 365);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.settingsPanelFirstPage);
            this.Controls.Add(this.settingsPanelSecondPage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DorleLia Live Uploader";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.settingsPanelFirstPage.ResumeLayout(false);
            this.settingsPanelFirstPage.PerformLayout();
            this.settingsPanelSecondPage.ResumeLayout(false);
            this.settingsPanelSecondPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel settingsPanelFirstPage;
        private System.Windows.Forms.Label welcomeLabel;
        private System.Windows.Forms.Button firstPageNext;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox usernameBox;
        private System.Windows.Forms.CheckBox rememberBox;
        private System.Windows.Forms.TextBox emailBox;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.Panel settingsPanelSecondPage;
        private System.Windows.Forms.Button secondPageNext;
        private System.Windows.Forms.Label albumsLabel;
        private System.Windows.Forms.Button secondPageBack;
        private System.Windows.Forms.Label createNewAlbumLabel;
        private System.Windows.Forms.TextBox newAlbumNameBox;
        private System.Windows.Forms.ListView albumsView;
        private System.Windows.Forms.LinkLabel submissionGuidelinesLink;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ImageList imageList;
    }
}

namespace PocketGPW
{
    internal partial class About
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this._mm = new System.Windows.Forms.MainMenu();
            this._miOk = new System.Windows.Forms.MenuItem();
            this._pb1 = new System.Windows.Forms.PictureBox();
            this._lblName = new System.Windows.Forms.Label();
            this._lblVersion = new System.Windows.Forms.Label();
            this._lblAuthor = new System.Windows.Forms.Label();
            this._llWebsite = new System.Windows.Forms.LinkLabel();
            this._lblCopyrights = new System.Windows.Forms.Label();
            this._pb2 = new System.Windows.Forms.PictureBox();
            this._lblPda = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _mm
            // 
            this._mm.MenuItems.Add(this._miOk);
            // 
            // _miOk
            // 
            this._miOk.Text = "Ok";
            this._miOk.Click += new System.EventHandler(this._miOk_Click);
            // 
            // _pb1
            // 
            this._pb1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._pb1.Image = ((System.Drawing.Image)(resources.GetObject("_pb1.Image")));
            this._pb1.Location = new System.Drawing.Point(141, 3);
            this._pb1.Name = "_pb1";
            this._pb1.Size = new System.Drawing.Size(96, 96);
            this._pb1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // _lblName
            // 
            this._lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblName.BackColor = System.Drawing.Color.White;
            this._lblName.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this._lblName.Location = new System.Drawing.Point(3, 3);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(137, 26);
            this._lblName.Text = "Pocket GPW";
            // 
            // _lblVersion
            // 
            this._lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblVersion.Location = new System.Drawing.Point(3, 29);
            this._lblVersion.Name = "_lblVersion";
            this._lblVersion.Size = new System.Drawing.Size(137, 20);
            this._lblVersion.Text = "Wersja: ";
            // 
            // _lblAuthor
            // 
            this._lblAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblAuthor.Location = new System.Drawing.Point(3, 49);
            this._lblAuthor.Name = "_lblAuthor";
            this._lblAuthor.Size = new System.Drawing.Size(137, 20);
            this._lblAuthor.Text = "Autor: Jan Kowalski";
            // 
            // _llWebsite
            // 
            this._llWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._llWebsite.Location = new System.Drawing.Point(3, 69);
            this._llWebsite.Name = "_llWebsite";
            this._llWebsite.Size = new System.Drawing.Size(137, 20);
            this._llWebsite.TabIndex = 5;
            this._llWebsite.Text = "www.author.example";
            // 
            // _lblCopyrights
            // 
            this._lblCopyrights.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._lblCopyrights.Location = new System.Drawing.Point(0, 237);
            this._lblCopyrights.Name = "_lblCopyrights";
            this._lblCopyrights.Size = new System.Drawing.Size(240, 31);
            this._lblCopyrights.Text = "© 2009 Jan Kowalski. Wszelkie prawa do aplikacji zastrzeżone.";
            // 
            // _pb2
            // 
            this._pb2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._pb2.Image = ((System.Drawing.Image)(resources.GetObject("_pb2.Image")));
            this._pb2.Location = new System.Drawing.Point(141, 105);
            this._pb2.Name = "_pb2";
            this._pb2.Size = new System.Drawing.Size(96, 96);
            this._pb2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // _lblPda
            // 
            this._lblPda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblPda.Location = new System.Drawing.Point(3, 105);
            this._lblPda.Name = "_lblPda";
            this._lblPda.Size = new System.Drawing.Size(132, 109);
            this._lblPda.Text = "Program powstał dzięki konkursowi \"Znajdź pomysł na program, wygraj TomTom XL z IQ " +
                "Route 2.0\" jaki powstał na stronie PDA.pl.";
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this._lblPda);
            this.Controls.Add(this._pb2);
            this.Controls.Add(this._lblCopyrights);
            this.Controls.Add(this._llWebsite);
            this.Controls.Add(this._lblAuthor);
            this.Controls.Add(this._lblVersion);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._pb1);
            this.Menu = this._mm;
            this.MinimizeBox = false;
            this.Name = "About";
            this.Text = "Pocket GPW";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.MainMenu _mm;
        private System.Windows.Forms.MenuItem _miOk;
        private System.Windows.Forms.PictureBox _pb1;
        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.Label _lblVersion;
        private System.Windows.Forms.Label _lblAuthor;
        private System.Windows.Forms.LinkLabel _llWebsite;
        private System.Windows.Forms.Label _lblCopyrights;
        private System.Windows.Forms.PictureBox _pb2;
        private System.Windows.Forms.Label _lblPda;
    }
}

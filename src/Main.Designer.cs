namespace PocketGPW
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu _mm;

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
            this._mm = new System.Windows.Forms.MainMenu();
            this._miView = new System.Windows.Forms.MenuItem();
            this._miMenu = new System.Windows.Forms.MenuItem();
            this._miAdd = new System.Windows.Forms.MenuItem();
            this._miRemove = new System.Windows.Forms.MenuItem();
            this._miRefresh = new System.Windows.Forms.MenuItem();
            this._miSep2 = new System.Windows.Forms.MenuItem();
            this._miSettings = new System.Windows.Forms.MenuItem();
            this._miAbout = new System.Windows.Forms.MenuItem();
            this._miSep1 = new System.Windows.Forms.MenuItem();
            this._miExit = new System.Windows.Forms.MenuItem();
            this._bs = new System.Windows.Forms.BindingSource(this.components);
            this._ds = new PocketGPW.PocketGPWDataSet();
            this._dg = new System.Windows.Forms.DataGrid();
            this._dgts = new System.Windows.Forms.DataGridTableStyle();
            this._dgtbcName = new System.Windows.Forms.DataGridTextBoxColumn();
            this._dgtbcLast = new System.Windows.Forms.DataGridTextBoxColumn();
            this._sb = new System.Windows.Forms.StatusBar();
            this._taStocks = new PocketGPW.PocketGPWDataSetTableAdapters.StocksTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ds)).BeginInit();
            this.SuspendLayout();
            // 
            // _mm
            // 
            this._mm.MenuItems.Add(this._miView);
            this._mm.MenuItems.Add(this._miMenu);
            // 
            // _miView
            // 
            this._miView.Text = "Pokaż...";
            this._miView.Click += new System.EventHandler(this._miView_Click);
            // 
            // _miMenu
            // 
            this._miMenu.MenuItems.Add(this._miAdd);
            this._miMenu.MenuItems.Add(this._miRemove);
            this._miMenu.MenuItems.Add(this._miRefresh);
            this._miMenu.MenuItems.Add(this._miSep2);
            this._miMenu.MenuItems.Add(this._miSettings);
            this._miMenu.MenuItems.Add(this._miAbout);
            this._miMenu.MenuItems.Add(this._miSep1);
            this._miMenu.MenuItems.Add(this._miExit);
            this._miMenu.Text = "Menu";
            // 
            // _miAdd
            // 
            this._miAdd.Text = "Dodaj...";
            this._miAdd.Click += new System.EventHandler(this._miAdd_Click);
            // 
            // _miRemove
            // 
            this._miRemove.Text = "Usuń";
            this._miRemove.Click += new System.EventHandler(this._miRemove_Click);
            // 
            // _miRefresh
            // 
            this._miRefresh.Text = "Odśwież";
            this._miRefresh.Click += new System.EventHandler(this._miRefresh_Click);
            // 
            // _miSep2
            // 
            this._miSep2.Text = "-";
            // 
            // _miSettings
            // 
            this._miSettings.Text = "Opcje...";
            this._miSettings.Click += new System.EventHandler(this._miSettings_Click);
            // 
            // _miAbout
            // 
            this._miAbout.Text = "Informacje...";
            this._miAbout.Click += new System.EventHandler(this._miAbout_Click);
            // 
            // _miSep1
            // 
            this._miSep1.Text = "-";
            // 
            // _miExit
            // 
            this._miExit.Text = "Zakończ";
            this._miExit.Click += new System.EventHandler(this._miExit_Click);
            // 
            // _bs
            // 
            this._bs.AllowNew = false;
            this._bs.DataMember = "Stocks";
            this._bs.DataSource = this._ds;
            this._bs.Sort = "";
            // 
            // _ds
            // 
            this._ds.DataSetName = "PocketGPWDataSet";
            this._ds.Prefix = "";
            this._ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // _dg
            // 
            this._dg.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this._dg.DataSource = this._bs;
            this._dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dg.Location = new System.Drawing.Point(0, 0);
            this._dg.Name = "_dg";
            this._dg.Size = new System.Drawing.Size(240, 246);
            this._dg.TabIndex = 0;
            this._dg.TableStyles.Add(this._dgts);
            this._dg.DoubleClick += new System.EventHandler(this._dg_DoubleClick);
            // 
            // _dgts
            // 
            this._dgts.GridColumnStyles.Add(this._dgtbcName);
            this._dgts.GridColumnStyles.Add(this._dgtbcLast);
            this._dgts.MappingName = "Stocks";
            // 
            // _dgtbcName
            // 
            this._dgtbcName.Format = "";
            this._dgtbcName.FormatInfo = null;
            this._dgtbcName.HeaderText = "Nazwa";
            this._dgtbcName.MappingName = "Name";
            this._dgtbcName.Width = 85;
            // 
            // _dgtbcLast
            // 
            this._dgtbcLast.Format = "";
            this._dgtbcLast.FormatInfo = null;
            this._dgtbcLast.HeaderText = "Wartość";
            this._dgtbcLast.MappingName = "Last";
            this._dgtbcLast.NullText = "";
            // 
            // _sb
            // 
            this._sb.Location = new System.Drawing.Point(0, 246);
            this._sb.Name = "_sb";
            this._sb.Size = new System.Drawing.Size(240, 22);
            this._sb.Visible = false;
            // 
            // _taStocks
            // 
            this._taStocks.ClearBeforeFill = true;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this._dg);
            this.Controls.Add(this._sb);
            this.Menu = this._mm;
            this.Name = "Main";
            this.Text = "Pocket GPW";
            this.Load += new System.EventHandler(this.Main_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Main_Closing);
            this.Resize += new System.EventHandler(this.Main_Resize);
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ds)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MenuItem _miView;
        private System.Windows.Forms.MenuItem _miMenu;
        private System.Windows.Forms.MenuItem _miAbout;
        private System.Windows.Forms.MenuItem _miExit;
        private System.Windows.Forms.MenuItem _miSettings;
        private System.Windows.Forms.MenuItem _miSep1;
        private System.Windows.Forms.DataGrid _dg;
        private System.Windows.Forms.StatusBar _sb;
        private System.Windows.Forms.DataGridTableStyle _dgts;
        private System.Windows.Forms.DataGridTextBoxColumn _dgtbcName;
        private System.Windows.Forms.DataGridTextBoxColumn _dgtbcLast;
        private PocketGPWDataSet _ds;
        private System.Windows.Forms.BindingSource _bs;
        private PocketGPW.PocketGPWDataSetTableAdapters.StocksTableAdapter _taStocks;
        private System.Windows.Forms.MenuItem _miAdd;
        private System.Windows.Forms.MenuItem _miRemove;
        private System.Windows.Forms.MenuItem _miSep2;
        private System.Windows.Forms.MenuItem _miRefresh;
    }
}

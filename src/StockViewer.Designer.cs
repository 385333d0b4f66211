namespace PocketGPW
{
	partial class StockViewer
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu _mm;
		private System.Windows.Forms.MenuItem _miOk;
		private System.Windows.Forms.Label _lblName;
		private System.Windows.Forms.Label _lblOpen;
		private System.Windows.Forms.Label _lblLast;
		private System.Windows.Forms.Label _lblChange;
		private System.Windows.Forms.Label _lblTime;
		private System.Windows.Forms.Label _lblLow;
		private System.Windows.Forms.Label _lblHigh;
		private System.Windows.Forms.Label _lblVolume;
		private System.Windows.Forms.TabControl _tc;
		private System.Windows.Forms.TabPage _tpInfo;
		private System.Windows.Forms.TabPage _tpNote;
		private System.Windows.Forms.TextBox _tbNote;
		private System.Windows.Forms.TabPage _tpAlert;
		private System.Windows.Forms.ComboBox _cbAlertParameter;
		private System.Windows.Forms.ComboBox _cbAlertComparision;
		private System.Windows.Forms.ListView _lvAlerts;
		private System.Windows.Forms.ColumnHeader _chType;
		private System.Windows.Forms.ColumnHeader _chComparision;
		private System.Windows.Forms.TextBox _tbAlertValue;
		private System.Windows.Forms.ColumnHeader _chValue;
		private System.Windows.Forms.Button _btnAlertAdd;
		private System.Windows.Forms.Button _btnAlertRemove;
		private System.Windows.Forms.Button _btnNoteRemove;
		private System.Windows.Forms.Button _btnNoteSave;
		private System.Windows.Forms.Label _lblEmpty;
		private System.Windows.Forms.Label _lblTurnoverValue;
		private System.Windows.Forms.TabPage _tpChart;
		private System.Windows.Forms.PictureBox _pb;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._mm = new System.Windows.Forms.MainMenu();
			this._miOk = new System.Windows.Forms.MenuItem();
			this._lblName = new System.Windows.Forms.Label();
			this._lblOpen = new System.Windows.Forms.Label();
			this._lblLast = new System.Windows.Forms.Label();
			this._lblChange = new System.Windows.Forms.Label();
			this._lblTime = new System.Windows.Forms.Label();
			this._lblLow = new System.Windows.Forms.Label();
			this._lblHigh = new System.Windows.Forms.Label();
			this._lblVolume = new System.Windows.Forms.Label();
			this._tc = new System.Windows.Forms.TabControl();
			this._tpInfo = new System.Windows.Forms.TabPage();
			this._lblTurnoverValue = new System.Windows.Forms.Label();
			this._tpNote = new System.Windows.Forms.TabPage();
			this._btnNoteSave = new System.Windows.Forms.Button();
			this._btnNoteRemove = new System.Windows.Forms.Button();
			this._tbNote = new System.Windows.Forms.TextBox();
			this._tpAlert = new System.Windows.Forms.TabPage();
			this._lblEmpty = new System.Windows.Forms.Label();
			this._btnAlertAdd = new System.Windows.Forms.Button();
			this._btnAlertRemove = new System.Windows.Forms.Button();
			this._lvAlerts = new System.Windows.Forms.ListView();
			this._chType = new System.Windows.Forms.ColumnHeader();
			this._chComparision = new System.Windows.Forms.ColumnHeader();
			this._chValue = new System.Windows.Forms.ColumnHeader();
			this._tbAlertValue = new System.Windows.Forms.TextBox();
			this._cbAlertComparision = new System.Windows.Forms.ComboBox();
			this._cbAlertParameter = new System.Windows.Forms.ComboBox();
			this._tpChart = new System.Windows.Forms.TabPage();
			this._pb = new System.Windows.Forms.PictureBox();
			this._tc.SuspendLayout();
			this._tpInfo.SuspendLayout();
			this._tpNote.SuspendLayout();
			this._tpAlert.SuspendLayout();
			this._tpChart.SuspendLayout();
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
			// _lblName
			// 
			this._lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this._lblName.Location = new System.Drawing.Point(7, 4);
			this._lblName.Name = "_lblName";
			this._lblName.Size = new System.Drawing.Size(226, 47);
			// 
			// _lblOpen
			// 
			this._lblOpen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblOpen.Location = new System.Drawing.Point(7, 51);
			this._lblOpen.Name = "_lblOpen";
			this._lblOpen.Size = new System.Drawing.Size(226, 20);
			this._lblOpen.Text = "Kurs otwarcia:";
			// 
			// _lblLast
			// 
			this._lblLast.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblLast.Location = new System.Drawing.Point(7, 71);
			this._lblLast.Name = "_lblLast";
			this._lblLast.Size = new System.Drawing.Size(226, 20);
			this._lblLast.Text = "Kurs ostatni:";
			// 
			// _lblChange
			// 
			this._lblChange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblChange.Location = new System.Drawing.Point(7, 91);
			this._lblChange.Name = "_lblChange";
			this._lblChange.Size = new System.Drawing.Size(226, 20);
			this._lblChange.Text = "Zmiana:";
			// 
			// _lblTime
			// 
			this._lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblTime.Location = new System.Drawing.Point(7, 111);
			this._lblTime.Name = "_lblTime";
			this._lblTime.Size = new System.Drawing.Size(226, 20);
			this._lblTime.Text = "Czas ost. trans.:";
			// 
			// _lblLow
			// 
			this._lblLow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblLow.Location = new System.Drawing.Point(7, 131);
			this._lblLow.Name = "_lblLow";
			this._lblLow.Size = new System.Drawing.Size(226, 20);
			this._lblLow.Text = "Kurs min.:";
			// 
			// _lblHigh
			// 
			this._lblHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblHigh.Location = new System.Drawing.Point(7, 151);
			this._lblHigh.Name = "_lblHigh";
			this._lblHigh.Size = new System.Drawing.Size(226, 20);
			this._lblHigh.Text = "Kurs max.:";
			// 
			// _lblVolume
			// 
			this._lblVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblVolume.Location = new System.Drawing.Point(7, 209);
			this._lblVolume.Name = "_lblVolume";
			this._lblVolume.Size = new System.Drawing.Size(226, 20);
			this._lblVolume.Text = "Wolumen obr.:";
			// 
			// _tc
			// 
			this._tc.Controls.Add(this._tpInfo);
			this._tc.Controls.Add(this._tpNote);
			this._tc.Controls.Add(this._tpAlert);
			this._tc.Controls.Add(this._tpChart);
			this._tc.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tc.Location = new System.Drawing.Point(0, 0);
			this._tc.Name = "_tc";
			this._tc.SelectedIndex = 0;
			this._tc.Size = new System.Drawing.Size(240, 268);
			this._tc.TabIndex = 8;
			this._tc.SelectedIndexChanged += new System.EventHandler(this._tc_SelectedIndexChanged);
			// 
			// _tpInfo
			// 
			this._tpInfo.AutoScroll = true;
			this._tpInfo.Controls.Add(this._lblTurnoverValue);
			this._tpInfo.Controls.Add(this._lblName);
			this._tpInfo.Controls.Add(this._lblVolume);
			this._tpInfo.Controls.Add(this._lblOpen);
			this._tpInfo.Controls.Add(this._lblHigh);
			this._tpInfo.Controls.Add(this._lblLast);
			this._tpInfo.Controls.Add(this._lblLow);
			this._tpInfo.Controls.Add(this._lblChange);
			this._tpInfo.Controls.Add(this._lblTime);
			this._tpInfo.Location = new System.Drawing.Point(0, 0);
			this._tpInfo.Name = "_tpInfo";
			this._tpInfo.Size = new System.Drawing.Size(240, 241);
			this._tpInfo.Text = "Info";
			// 
			// _lblTurnoverValue
			// 
			this._lblTurnoverValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblTurnoverValue.Location = new System.Drawing.Point(7, 171);
			this._lblTurnoverValue.Name = "_lblTurnoverValue";
			this._lblTurnoverValue.Size = new System.Drawing.Size(226, 38);
			this._lblTurnoverValue.Text = "Wartość obr.\r\n(w tys. zł):";
			// 
			// _tpNote
			// 
			this._tpNote.AutoScroll = true;
			this._tpNote.Controls.Add(this._btnNoteSave);
			this._tpNote.Controls.Add(this._btnNoteRemove);
			this._tpNote.Controls.Add(this._tbNote);
			this._tpNote.Location = new System.Drawing.Point(0, 0);
			this._tpNote.Name = "_tpNote";
			this._tpNote.Size = new System.Drawing.Size(232, 239);
			this._tpNote.Text = "Notka";
			// 
			// _btnNoteSave
			// 
			this._btnNoteSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnNoteSave.Location = new System.Drawing.Point(7, 216);
			this._btnNoteSave.Name = "_btnNoteSave";
			this._btnNoteSave.Size = new System.Drawing.Size(72, 20);
			this._btnNoteSave.TabIndex = 2;
			this._btnNoteSave.Text = "Zapisz";
			this._btnNoteSave.Click += new System.EventHandler(this._btnNoteSave_Click);
			// 
			// _btnNoteRemove
			// 
			this._btnNoteRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnNoteRemove.Location = new System.Drawing.Point(85, 216);
			this._btnNoteRemove.Name = "_btnNoteRemove";
			this._btnNoteRemove.Size = new System.Drawing.Size(72, 20);
			this._btnNoteRemove.TabIndex = 1;
			this._btnNoteRemove.Text = "Usuń";
			this._btnNoteRemove.Click += new System.EventHandler(this._btnNoteRemove_Click);
			// 
			// _tbNote
			// 
			this._tbNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._tbNote.Location = new System.Drawing.Point(7, 3);
			this._tbNote.MaxLength = 1000;
			this._tbNote.Multiline = true;
			this._tbNote.Name = "_tbNote";
			this._tbNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this._tbNote.Size = new System.Drawing.Size(218, 207);
			this._tbNote.TabIndex = 0;
			// 
			// _tpAlert
			// 
			this._tpAlert.AutoScroll = true;
			this._tpAlert.Controls.Add(this._lblEmpty);
			this._tpAlert.Controls.Add(this._btnAlertAdd);
			this._tpAlert.Controls.Add(this._btnAlertRemove);
			this._tpAlert.Controls.Add(this._lvAlerts);
			this._tpAlert.Controls.Add(this._tbAlertValue);
			this._tpAlert.Controls.Add(this._cbAlertComparision);
			this._tpAlert.Controls.Add(this._cbAlertParameter);
			this._tpAlert.Location = new System.Drawing.Point(0, 0);
			this._tpAlert.Name = "_tpAlert";
			this._tpAlert.Size = new System.Drawing.Size(232, 239);
			this._tpAlert.Text = "Alarmy";
			// 
			// _lblEmpty
			// 
			this._lblEmpty.Location = new System.Drawing.Point(7, 188);
			this._lblEmpty.Name = "_lblEmpty";
			this._lblEmpty.Size = new System.Drawing.Size(65, 10);
			// 
			// _btnAlertAdd
			// 
			this._btnAlertAdd.Location = new System.Drawing.Point(7, 35);
			this._btnAlertAdd.Name = "_btnAlertAdd";
			this._btnAlertAdd.Size = new System.Drawing.Size(72, 20);
			this._btnAlertAdd.TabIndex = 5;
			this._btnAlertAdd.Text = "Dodaj";
			this._btnAlertAdd.Click += new System.EventHandler(this._btnAlertAdd_Click);
			// 
			// _btnAlertRemove
			// 
			this._btnAlertRemove.Enabled = false;
			this._btnAlertRemove.Location = new System.Drawing.Point(7, 165);
			this._btnAlertRemove.Name = "_btnAlertRemove";
			this._btnAlertRemove.Size = new System.Drawing.Size(72, 20);
			this._btnAlertRemove.TabIndex = 4;
			this._btnAlertRemove.Text = "Usuń";
			this._btnAlertRemove.Click += new System.EventHandler(this._btnAlertRemove_Click);
			// 
			// _lvAlerts
			// 
			this._lvAlerts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lvAlerts.Columns.Add(this._chType);
			this._lvAlerts.Columns.Add(this._chComparision);
			this._lvAlerts.Columns.Add(this._chValue);
			this._lvAlerts.FullRowSelect = true;
			this._lvAlerts.Location = new System.Drawing.Point(7, 61);
			this._lvAlerts.Name = "_lvAlerts";
			this._lvAlerts.Size = new System.Drawing.Size(223, 98);
			this._lvAlerts.TabIndex = 3;
			this._lvAlerts.View = System.Windows.Forms.View.Details;
			this._lvAlerts.SelectedIndexChanged += new System.EventHandler(this._lvAlerts_SelectedIndexChanged);
			// 
			// _chType
			// 
			this._chType.Text = "Typ";
			this._chType.Width = 100;
			// 
			// _chComparision
			// 
			this._chComparision.Text = "Relacja";
			this._chComparision.Width = 60;
			// 
			// _chValue
			// 
			this._chValue.Text = "Wartość";
			this._chValue.Width = 60;
			// 
			// _tbAlertValue
			// 
			this._tbAlertValue.Location = new System.Drawing.Point(167, 7);
			this._tbAlertValue.Name = "_tbAlertValue";
			this._tbAlertValue.Size = new System.Drawing.Size(66, 25);
			this._tbAlertValue.TabIndex = 2;
			// 
			// _cbAlertComparision
			// 
			this._cbAlertComparision.Items.Add("<");
			this._cbAlertComparision.Items.Add("<=");
			this._cbAlertComparision.Items.Add("=");
			this._cbAlertComparision.Items.Add(">");
			this._cbAlertComparision.Items.Add(">=");
			this._cbAlertComparision.Items.Add("<>");
			this._cbAlertComparision.Location = new System.Drawing.Point(118, 7);
			this._cbAlertComparision.Name = "_cbAlertComparision";
			this._cbAlertComparision.Size = new System.Drawing.Size(43, 26);
			this._cbAlertComparision.TabIndex = 1;
			// 
			// _cbAlertParameter
			// 
			this._cbAlertParameter.Items.Add("Kurs ostatni");
			this._cbAlertParameter.Items.Add("Kurs otwarcia");
			this._cbAlertParameter.Items.Add("Wolumen obr.");
			this._cbAlertParameter.Items.Add("Zmiana");
			this._cbAlertParameter.Location = new System.Drawing.Point(7, 7);
			this._cbAlertParameter.Name = "_cbAlertParameter";
			this._cbAlertParameter.Size = new System.Drawing.Size(105, 26);
			this._cbAlertParameter.TabIndex = 0;
			// 
			// _tpChart
			// 
			this._tpChart.AutoScroll = true;
			this._tpChart.AutoScrollMargin = new System.Drawing.Size(8, 0);
			this._tpChart.Controls.Add(this._pb);
			this._tpChart.Location = new System.Drawing.Point(0, 0);
			this._tpChart.Name = "_tpChart";
			this._tpChart.Size = new System.Drawing.Size(232, 239);
			this._tpChart.Text = "Wykres";
			// 
			// _pb
			// 
			this._pb.Location = new System.Drawing.Point(8, 8);
			this._pb.Name = "_pb";
			this._pb.Size = new System.Drawing.Size(220, 125);
			this._pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// StockViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this._tc);
			this.Menu = this._mm;
			this.MinimizeBox = false;
			this.Name = "StockViewer";
			this.Text = "Pocket GPW";
			this._tc.ResumeLayout(false);
			this._tpInfo.ResumeLayout(false);
			this._tpNote.ResumeLayout(false);
			this._tpAlert.ResumeLayout(false);
			this._tpChart.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

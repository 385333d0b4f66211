/*
 * A Windows Forms dialog for choosing a refresh interval from a fixed list and turning alarm
 * notifications on or off. On load it fills the combo box, selects the entry matching the stored
 * interval and reads the notification flag through SettingsHelper. Ok writes both values back
 * before closing, while Cancel closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PocketGPW
{
	public class SettingsEditor : Form
	{
		#region private class Setting

		/// <summary>
		/// Pairs a shown label with the integer stored under the refresh key.
		/// </summary>
		private class Setting
		{
			public string Text { get; set; }
			public int Value { get; set; }
		}

		#endregion

		private System.ComponentModel.IContainer components;

		private MainMenu _mm;

		private MenuItem _miOk;
		private MenuItem _miCancel;

		private Label _lblRefresh;
		private ComboBox _cbRefresh;

		private CheckBox _cbNotifications;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._mm = new System.Windows.Forms.MainMenu();
			this._miOk = new System.Windows.Forms.MenuItem();
			this._miCancel = new System.Windows.Forms.MenuItem();
			this._lblRefresh = new System.Windows.Forms.Label();
			this._cbRefresh = new System.Windows.Forms.ComboBox();
			this._cbNotifications = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// _mm
			// 
			this._mm.MenuItems.Add(this._miOk);
			this._mm.MenuItems.Add(this._miCancel);
			// 
			// _miOk
			// 
			this._miOk.Text = "Ok";
			this._miOk.Click += new System.EventHandler(this._miOk_Click);
			// 
			// _miCancel
			// 
			this._miCancel.Text = "Anuluj";
			this._miCancel.Click += new System.EventHandler(this._miCancel_Click);
			// 
			// _lblRefresh
			// 
			this._lblRefresh.Location = new System.Drawing.Point(3, 10);
			this._lblRefresh.Name = "_lblRefresh";
			this._lblRefresh.Size = new System.Drawing.Size(77, 20);
			this._lblRefresh.Text = "Odświeżanie";
			// 
			// _cbRefresh
			// 
			this._cbRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._cbRefresh.Location = new System.Drawing.Point(86, 8);
			this._cbRefresh.Name = "_cbRefresh";
			this._cbRefresh.Size = new System.Drawing.Size(151, 22);
			this._cbRefresh.TabIndex = 1;
			// 
			// _cbNotifications
			// 
			this._cbNotifications.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._cbNotifications.Location = new System.Drawing.Point(3, 36);
			this._cbNotifications.Name = "_cbNotifications";
			this._cbNotifications.Size = new System.Drawing.Size(234, 20);
			this._cbNotifications.TabIndex = 36;
			this._cbNotifications.Text = "Notyfikacje alarmów";
			// 
			// SettingsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this._cbNotifications);
			this.Controls.Add(this._lblRefresh);
			this.Controls.Add(this._cbRefresh);
			this.Menu = this._mm;
			this.MinimizeBox = false;
			this.Name = "SettingsEditor";
			this.Text = "Pocket GPW - opcje";
			this.Load += new System.EventHandler(this.SettingsEditor_Load);
			this.ResumeLayout(false);

		}

		public SettingsEditor()
		{
			InitializeComponent();
			Icon = Properties.Resources.Icon;
		}

		private void _miOk_Click(object sender, EventArgs e)
		{
			// The cast works because FillRefresh bound Setting objects, so the stored number is
			// the item's Value, for example 20 for the sixth entry.
			SettingsHelper.Set(SettingsHelper.Keys.Refresh, ((Setting)_cbRefresh.SelectedItem).Value);
			SettingsHelper.Set(SettingsHelper.Keys.Notifications, _cbNotifications.Checked);

			Close();
		}

		private void _miCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void SettingsEditor_Load(object sender, EventArgs e)
		{
			// SetRefresh searches the combo's items, so the list must be bound first.
			FillRefresh();
			SetRefresh();
			SetNotifications();
		}

		private void FillRefresh()
		{
			var items = new List<Setting>();
			items.Add(new Setting() { Text = "Wyłączone", Value = 0 });
			items.Add(new Setting() { Text = "Minuta", Value = 1 });
			items.Add(new Setting() { Text = "2 minuty", Value = 2 });
			items.Add(new Setting() { Text = "5 minut", Value = 5 });
			items.Add(new Setting() { Text = "10 minut", Value = 10 });
			items.Add(new Setting() { Text = "20 minut", Value = 20 });
			items.Add(new Setting() { Text = "Godzina", Value = 60 });
			// These names point at Setting's properties, so the combo shows Text and keeps Value.
			_cbRefresh.ValueMember = "Value";
			_cbRefresh.DisplayMember = "Text";
			_cbRefresh.DataSource = items;
		}

		private void SetRefresh()
		{
			int interval = SettingsHelper.GetInt32(SettingsHelper.Keys.Refresh);
			// A stored interval that matches no entry leaves the current selection unchanged.
			for (int i = 0; i < _cbRefresh.Items.Count; i++) {
				if (interval == ((Setting)_cbRefresh.Items[i]).Value) {
					_cbRefresh.SelectedIndex = i;
					break;
				}
			}
		}

		private void SetNotifications()
		{
			_cbNotifications.Checked = SettingsHelper.GetBoolean(SettingsHelper.Keys.Notifications);
		}
	}
}

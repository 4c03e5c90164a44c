/*
 * Dialog for editing connection and display settings held in FrmMain's static fields and
 * FrmMain.SettingsKey. On Load the controls are filled from those values. Save hands them back
 * through FrmMain.SaveSettings and closes the dialog. Test sends the typed key to the info
 * endpoint and shows the parsed car list or the error text. The opacity slider changes the owning
 * FrmMain at once, so the dialog must be shown with a FrmMain as its owner.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pandora_Monitor.Properties;

namespace Pandora_Monitor
{
	public class FrmSettings : Form
	{
		public FrmSettings()
		{
			this.InitializeComponent();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			FrmMain.SaveSettings(this.tbApiKey.Text, "", this.cbAutoRun.Checked, this.cbTopMost.Checked, this.cbPreEngStart.Checked);
			base.Close();
		}

		private void btnTest_Click(object sender, EventArgs e)
		{
			try
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				// The template's placeholders get, in order, the typed key, an empty string and
				// the "getCars" command.
				string reply = new WebClient().DownloadString(string.Format(FrmMain.url_api_info, this.tbApiKey.Text, "", "getCars"));
				string[] result = Regex.Split(reply, "\n");
				string message = "";
				if (result.Length != 0)
				{
					string[] item_data = new string[0];
					// A first line beginning with "error" is treated as a failed request, and only
					// that line is read.
					if (result[0].Substring(0, 5) != "error")
					{
						int cars_count = 0;
						foreach (string data_items in result)
						{
							Console.WriteLine(data_items);
							if (data_items != "")
							{
								item_data = Regex.Split(data_items, "\\|");
								// Fields are pipe-separated, and fields 1 and 2 are name=value
								// pairs; "x|id=5|title=Car" yields car_id "5" and car_title "Car".
								string car_id = Regex.Split(item_data[1], "=")[1];
								string car_title = Regex.Split(item_data[2], "=")[1];
								message += "Name: " + car_title + " Car ID: " + car_id + Environment.NewLine;
								cars_count++;
							}
						}
						// The count is known only after the loop, so the header is prepended
						// afterwards.
						message = "К аккаунту привязано " + cars_count.ToString() + " авто" + Environment.NewLine + message;
					}
					else
					{
						item_data = Regex.Split(result[0], "\\|");
						message = "Ошибка: " + item_data[1];
					}
					MessageBox.Show(message, "Pandora Monitor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Ошибка запроса данных, повторите еще раз через 10 минут. Если не помогло, сообщите в группу телеграмм о сбое." + Environment.NewLine + ex.ToString(), "Ошибка загрузки данных");
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("https://setup-guide.example/instructions/");
			}
			catch (Win32Exception)
			{
				// Mono под Linux не передает адрес браузеру, открываем его через xdg-open
				Process.Start("xdg-open", "https://setup-guide.example/instructions/");
			}
		}

		private void FrmSettings_Load(object sender, EventArgs e)
		{
			this.cbAutoRun.Checked = Convert.ToBoolean(FrmMain.SettingsKey.GetValue("auto_start", false));
			this.cbTopMost.Checked = FrmMain.top_most;
			this.cbPreEngStart.Checked = FrmMain.pre_eng_heater;
			this.tbApiKey.Text = FrmMain.api_key;
			// Stored opacity 0.0–1.0 maps to the slider's 20–100 range, so 0.75 becomes 75.
			this.trackBarOpacity.Value = Convert.ToInt32(FrmMain.form_opacity * 100.0);
		}

		private void trackBarOpacity_Scroll(object sender, EventArgs e)
		{
			// Slider value 75 gives 0.75, which is applied and persisted immediately, whether or
			// not Save is pressed.
			double opacity = this.trackBarOpacity.Value * 0.01;
			(base.Owner as FrmMain).Opacity = opacity;
			FrmMain.SettingsKey.SetValue("form_opacity", opacity);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSettings));
			this.label1 = new Label();
			this.tbApiKey = new TextBox();
			this.cbAutoRun = new CheckBox();
			this.cbTopMost = new CheckBox();
			this.trackBarOpacity = new TrackBar();
			this.label2 = new Label();
			this.linkLabel1 = new LinkLabel();
			this.btnSave = new Button();
			this.btnTest = new Button();
			this.cbPreEngStart = new CheckBox();
			((ISupportInitialize)this.trackBarOpacity).BeginInit();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(20, 142);
			this.label1.Name = "label1";
			this.label1.Size = new Size(44, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "API key";
			this.tbApiKey.Location = new Point(10, 158);
			this.tbApiKey.Name = "tbApiKey";
			this.tbApiKey.Size = new Size(334, 20);
			this.tbApiKey.TabIndex = 1;
			this.cbAutoRun.AutoSize = true;
			this.cbAutoRun.Location = new Point(23, 12);
			this.cbAutoRun.Name = "cbAutoRun";
			this.cbAutoRun.Size = new Size(159, 17);
			this.cbAutoRun.TabIndex = 4;
			this.cbAutoRun.Text = "Автоматически запускать";
			this.cbAutoRun.UseVisualStyleBackColor = true;
			this.cbTopMost.AutoSize = true;
			this.cbTopMost.Location = new Point(23, 35);
			this.cbTopMost.Name = "cbTopMost";
			this.cbTopMost.Size = new Size(176, 17);
			this.cbTopMost.TabIndex = 5;
			this.cbTopMost.Text = "Размещать поверх всех окон";
			this.cbTopMost.UseVisualStyleBackColor = true;
			this.trackBarOpacity.Location = new Point(11, 94);
			this.trackBarOpacity.Maximum = 100;
			this.trackBarOpacity.Minimum = 20;
			this.trackBarOpacity.Name = "trackBarOpacity";
			this.trackBarOpacity.Size = new Size(333, 45);
			this.trackBarOpacity.TabIndex = 6;
			this.trackBarOpacity.Value = 20;
			this.trackBarOpacity.Scroll += new EventHandler(this.trackBarOpacity_Scroll);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(20, 78);
			this.label2.Name = "label2";
			this.label2.Size = new Size(141, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Прозрачность программы";
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new Point(10, 195);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new Size(138, 13);
			this.linkLabel1.TabIndex = 8;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Инструкция по настройке";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			this.btnSave.Image = Resources.diskette;
			this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSave.Location = new Point(259, 184);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(85, 35);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Сохранить";
			this.btnSave.TextAlign = ContentAlignment.MiddleRight;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnTest.Image = Resources.connect;
			this.btnTest.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnTest.Location = new Point(161, 184);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new Size(92, 35);
			this.btnTest.TabIndex = 2;
			this.btnTest.Text = "Проверить";
			this.btnTest.TextAlign = ContentAlignment.MiddleRight;
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new EventHandler(this.btnTest_Click);
			this.cbPreEngStart.AutoSize = true;
			this.cbPreEngStart.Location = new Point(23, 58);
			this.cbPreEngStart.Name = "cbPreEngStart";
			this.cbPreEngStart.Size = new Size(214, 17);
			this.cbPreEngStart.TabIndex = 9;
			this.cbPreEngStart.Text = "Установлен пред.пусковой подогрев";
			this.cbPreEngStart.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(358, 230);
			base.Controls.Add(this.cbPreEngStart);
			base.Controls.Add(this.linkLabel1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.trackBarOpacity);
			base.Controls.Add(this.cbTopMost);
			base.Controls.Add(this.cbAutoRun);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.btnTest);
			base.Controls.Add(this.tbApiKey);
			base.Controls.Add(this.label1);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.MinimumSize = new Size(354, 127);
			base.Name = "FrmSettings";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Настройки подключения к API";
			base.Load += new EventHandler(this.FrmSettings_Load);
			((ISupportInitialize)this.trackBarOpacity).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		private Label label1;

		private TextBox tbApiKey;

		private Button btnTest;

		private Button btnSave;

		private CheckBox cbAutoRun;

		private CheckBox cbTopMost;

		private TrackBar trackBarOpacity;

		private Label label2;

		private LinkLabel linkLabel1;

		private CheckBox cbPreEngStart;
	}
}

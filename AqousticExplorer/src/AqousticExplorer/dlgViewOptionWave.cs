/*
 * Edits how the wave field is drawn: a time window in microseconds, an amplitude range, and the
 * colours at its two ends. While the dialog is open, each colour is held in the BackColor of its
 * button, and one shared handler lets the user change either colour through a single ColorDialog.
 * OK checks that the time window has width, then copies every value into the public fields and
 * sets IDOK. Cancel closes with IDOK false, and the fields keep their defaults.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace AqousticExplorer
{
	/// <summary>
	/// Диалог настройки вида волнового поля: диапазон времени, диапазон амплитуд и цвета.
	/// </summary>
	public class dlgViewOptionWave : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numTimeStart;
		private System.Windows.Forms.NumericUpDown numTimeStop;
		private System.Windows.Forms.NumericUpDown numValueStart;
		private System.Windows.Forms.NumericUpDown numValueStop;
		private System.Windows.Forms.Button btnColorStart;
		private System.Windows.Forms.Button btnColorStop;
		private System.Windows.Forms.ColorDialog colorDialog1;

		public bool IDOK = false;
		public int timeStart;
		public int timeStop;
		public float valueStart;
		public float valueStop;
		public Color colorStart;
		public Color colorStop;

		public dlgViewOptionWave(int timeStart, int timeStop, float valueStart, float valueStop, Color colorStart, Color colorStop)
		{
			InitializeComponent();
			// The time boxes keep the default minimum of 0 and have a maximum of 100000; the
			// amplitude boxes take ±1000000 with one decimal. Values outside these limits throw
			// ArgumentOutOfRangeException.
			this.numTimeStart.Value		= timeStart;
			this.numTimeStop.Value		= timeStop;
			this.numValueStart.Value	= (decimal)valueStart;
			this.numValueStop.Value		= (decimal)valueStop;
			this.btnColorStart.BackColor	= colorStart;
			this.btnColorStop.BackColor		= colorStop;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numTimeStart = new System.Windows.Forms.NumericUpDown();
			this.numTimeStop = new System.Windows.Forms.NumericUpDown();
			this.numValueStart = new System.Windows.Forms.NumericUpDown();
			this.numValueStop = new System.Windows.Forms.NumericUpDown();
			this.btnColorStart = new System.Windows.Forms.Button();
			this.btnColorStop = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			((System.ComponentModel.ISupportInitialize)(this.numTimeStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTimeStop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numValueStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numValueStop)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOK.Location = new System.Drawing.Point(160, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(254, 100);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Text = "Время, мкс: от";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Text = "Амплитуда: от";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(190, 12);
			this.label3.Name = "label3";
			this.label3.Text = "до";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(190, 40);
			this.label4.Name = "label4";
			this.label4.Text = "до";
			// 
			// numTimeStart
			// 
			this.numTimeStart.Location = new System.Drawing.Point(100, 10);
			this.numTimeStart.Maximum = new decimal(100000);
			this.numTimeStart.Name = "numTimeStart";
			this.numTimeStart.Size = new System.Drawing.Size(80, 20);
			this.numTimeStart.TabIndex = 0;
			// 
			// numTimeStop
			// 
			this.numTimeStop.Location = new System.Drawing.Point(220, 10);
			this.numTimeStop.Maximum = new decimal(100000);
			this.numTimeStop.Name = "numTimeStop";
			this.numTimeStop.Size = new System.Drawing.Size(80, 20);
			this.numTimeStop.TabIndex = 1;
			// 
			// numValueStart
			// 
			this.numValueStart.DecimalPlaces = 1;
			this.numValueStart.Location = new System.Drawing.Point(100, 38);
			this.numValueStart.Maximum = new decimal(1000000);
			this.numValueStart.Minimum = new decimal(-1000000);
			this.numValueStart.Name = "numValueStart";
			this.numValueStart.Size = new System.Drawing.Size(80, 20);
			this.numValueStart.TabIndex = 2;
			// 
			// numValueStop
			// 
			this.numValueStop.DecimalPlaces = 1;
			this.numValueStop.Location = new System.Drawing.Point(220, 38);
			this.numValueStop.Maximum = new decimal(1000000);
			this.numValueStop.Minimum = new decimal(-1000000);
			this.numValueStop.Name = "numValueStop";
			this.numValueStop.Size = new System.Drawing.Size(80, 20);
			this.numValueStop.TabIndex = 3;
			// 
			// btnColorStart
			// 
			this.btnColorStart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnColorStart.Location = new System.Drawing.Point(100, 66);
			this.btnColorStart.Name = "btnColorStart";
			this.btnColorStart.Size = new System.Drawing.Size(80, 23);
			this.btnColorStart.TabIndex = 4;
			this.btnColorStart.Text = "Цвет от";
			this.btnColorStart.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnColorStop
			// 
			this.btnColorStop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnColorStop.Location = new System.Drawing.Point(220, 66);
			this.btnColorStop.Name = "btnColorStop";
			this.btnColorStop.Size = new System.Drawing.Size(80, 23);
			this.btnColorStop.TabIndex = 5;
			this.btnColorStop.Text = "Цвет до";
			this.btnColorStop.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// dlgViewOptionWave
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(350, 132);
			this.Controls.Add(this.btnColorStop);
			this.Controls.Add(this.btnColorStart);
			this.Controls.Add(this.numValueStop);
			this.Controls.Add(this.numValueStart);
			this.Controls.Add(this.numTimeStop);
			this.Controls.Add(this.numTimeStart);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgViewOptionWave";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Вид волнового поля";
			((System.ComponentModel.ISupportInitialize)(this.numTimeStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTimeStop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numValueStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numValueStop)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			// Both colour buttons share this handler, and sender tells which one to recolour. The
			// ColorDialog opens on that button's current colour, and only OK in the ColorDialog
			// changes it.
			Button btn = (Button)sender;
			this.colorDialog1.Color = btn.BackColor;
			if (this.colorDialog1.ShowDialog(this) == DialogResult.OK)
				btn.BackColor = this.colorDialog1.Color;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Картинка строится по отсчетам от начального до конечного времени: без ширины ее нет.
			if (this.numTimeStart.Value >= this.numTimeStop.Value)
			{
				// For example, a window of 200 to 200 is refused and the dialog stays open, while
				// 200 to 1500 is accepted.
				MessageBox.Show("Начальное время должно быть меньше конечного.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.timeStart	= (int)this.numTimeStart.Value;
			this.timeStop	= (int)this.numTimeStop.Value;
			this.valueStart	= (float)this.numValueStart.Value;
			this.valueStop	= (float)this.numValueStop.Value;
			this.colorStart	= this.btnColorStart.BackColor;
			this.colorStop	= this.btnColorStop.BackColor;
			this.IDOK = true;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}

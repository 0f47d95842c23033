/*
 * Modal dialog that edits two recording parameters: an integer sampling step in microseconds and a
 * probe base in metres. The caller passes the current values to the constructor, shows the dialog,
 * and reads Discret and Base only when IDOK is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace AqousticExplorer
{
	/// <summary>
	/// Диалог ввода дискретности записи АКШ и базы зонда.
	/// </summary>
	public class dlgDiscret : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numDiscret;
		private System.Windows.Forms.NumericUpDown numBase;

		/// <summary>
		/// OK has no DialogResult and closes through Close, so a modal ShowDialog returns Cancel in
		/// either case. IDOK is the only thing that marks acceptance.
		/// </summary>
		public bool IDOK = false;
		public int Discret;
		public float Base;

		public dlgDiscret(int Discret, float Base)
		{
			InitializeComponent();
			// NumericUpDown throws ArgumentOutOfRangeException for values outside its limits, so
			// Discret must be from 1 to 1000 and Base from 0.01 to 100.
			this.numDiscret.Value	= Discret;
			this.numBase.Value		= (decimal)Base;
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
			this.numDiscret = new System.Windows.Forms.NumericUpDown();
			this.numBase = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numDiscret)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBase)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOK.Location = new System.Drawing.Point(60, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(154, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Text = "Дискретность, мкс";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Text = "База зонда, м";
			// 
			// numDiscret
			// 
			this.numDiscret.Location = new System.Drawing.Point(150, 10);
			this.numDiscret.Maximum = new decimal(1000);
			this.numDiscret.Minimum = new decimal(1);
			this.numDiscret.Name = "numDiscret";
			this.numDiscret.Size = new System.Drawing.Size(92, 20);
			this.numDiscret.TabIndex = 0;
			this.numDiscret.Value = new decimal(1);
			// 
			// numBase
			// 
			this.numBase.DecimalPlaces = 2;
			this.numBase.Increment = new decimal(new int[] {1, 0, 0, 131072});
			this.numBase.Location = new System.Drawing.Point(150, 38);
			this.numBase.Maximum = new decimal(100);
			this.numBase.Minimum = new decimal(new int[] {1, 0, 0, 131072});
			this.numBase.Name = "numBase";
			this.numBase.Size = new System.Drawing.Size(92, 20);
			this.numBase.TabIndex = 1;
			this.numBase.Value = new decimal(new int[] {1, 0, 0, 131072});
			// 
			// dlgDiscret
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(250, 104);
			this.Controls.Add(this.numBase);
			this.Controls.Add(this.numDiscret);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgDiscret";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Дискретность записи и база зонда";
			((System.ComponentModel.ISupportInitialize)(this.numDiscret)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBase)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Пределы полей не пускают дискретность ниже 1 мкс и базу ниже 0.01 м.
			this.Discret	= (int)this.numDiscret.Value;
			this.Base		= (float)this.numBase.Value;
			this.IDOK = true;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}

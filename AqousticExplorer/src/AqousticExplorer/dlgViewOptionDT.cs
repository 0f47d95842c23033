/*
 * Edits the left and right limits of the ΔT curve scale. The constructor loads the current limits.
 * OK copies them into vLeft and vRight and sets IDOK only when left is below right; Cancel closes
 * without touching those fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace AqousticExplorer
{
	/// <summary>
	/// Диалог настройки шкалы кривой ΔT: левая и правая границы.
	/// </summary>
	public class dlgViewOptionDT : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numLeft;
		private System.Windows.Forms.NumericUpDown numRight;

		public bool IDOK = false;
		public float vLeft;
		public float vRight;

		public dlgViewOptionDT(float vLeft, float vRight)
		{
			InitializeComponent();
			// Both boxes accept -100000 to 100000 with one decimal. A passed value outside that
			// range makes NumericUpDown throw ArgumentOutOfRangeException.
			this.numLeft.Value	= (decimal)vLeft;
			this.numRight.Value	= (decimal)vRight;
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
			this.numLeft = new System.Windows.Forms.NumericUpDown();
			this.numRight = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRight)).BeginInit();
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
			this.label1.Text = "Левая граница ΔT";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Text = "Правая граница ΔT";
			// 
			// numLeft
			// 
			this.numLeft.DecimalPlaces = 1;
			this.numLeft.Location = new System.Drawing.Point(150, 10);
			this.numLeft.Maximum = new decimal(100000);
			this.numLeft.Minimum = new decimal(-100000);
			this.numLeft.Name = "numLeft";
			this.numLeft.Size = new System.Drawing.Size(92, 20);
			this.numLeft.TabIndex = 0;
			// 
			// numRight
			// 
			this.numRight.DecimalPlaces = 1;
			this.numRight.Location = new System.Drawing.Point(150, 38);
			this.numRight.Maximum = new decimal(100000);
			this.numRight.Minimum = new decimal(-100000);
			this.numRight.Name = "numRight";
			this.numRight.Size = new System.Drawing.Size(92, 20);
			this.numRight.TabIndex = 1;
			// 
			// dlgViewOptionDT
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(250, 104);
			this.Controls.Add(this.numRight);
			this.Controls.Add(this.numLeft);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgViewOptionDT";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Вид кривой ΔT";
			((System.ComponentModel.ISupportInitialize)(this.numLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Шкала ΔT делится на разность границ: левая должна быть меньше правой.
			if (this.numLeft.Value >= this.numRight.Value)
			{
				MessageBox.Show("Левая граница должна быть меньше правой.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Returning without Close keeps the dialog open for correction. For example, left
				// 20 and right 20 are refused, and IDOK stays false.
				return;
			}
			this.vLeft	= (float)this.numLeft.Value;
			this.vRight	= (float)this.numRight.Value;
			// Close on a modal form with no DialogResult yields Cancel, so callers must test IDOK
			// rather than the ShowDialog result.
			this.IDOK = true;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}

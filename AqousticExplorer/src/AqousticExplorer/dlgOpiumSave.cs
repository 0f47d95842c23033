/*
 * Asks whether to write computed T1, T2 and ΔT curves into an OPIUM document, and under which
 * curve names. Each name box lists the document's existing curve names and starts on the suggested
 * name. The buttons carry DialogResult values, so ShowDialog returns Yes, No or Cancel without
 * click handlers. The caller then reads the chosen names from the public combo boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OpiumLib;


namespace AqousticExplorer
{
	/// <summary>
	/// Диалог сохранения кривых Т1, Т2 и ΔT в Опиум. Результат - DialogResult нажатой кнопки.
	/// </summary>
	public class dlgOpiumSave : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.ComboBox lstTName1;
		public System.Windows.Forms.ComboBox lstTName2;
		public System.Windows.Forms.ComboBox lstdTName;

		public dlgOpiumSave(OpiumLib.Document doc, string nameT1, string nameT2, string nameDT, MessageBoxButtons buttons)
		{
			InitializeComponent();
			// по всем кривым документа
			Array cnames = (Array)doc.CRVNamesList();
			if (cnames != null)
			{
				foreach (object name in cnames)
				{
					this.lstTName1.Items.Add(name);
					this.lstTName2.Items.Add(name);
					this.lstdTName.Items.Add(name);
				}
			}
			this.lstTName1.Text	= nameT1;
			this.lstTName2.Text	= nameT2;
			this.lstdTName.Text	= nameDT;
			// Cancel is visible only for MessageBoxButtons.YesNoCancel; for other values only Yes
			// and No are shown.
			this.btnCancel.Visible	= (buttons == MessageBoxButtons.YesNoCancel);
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
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lstTName1 = new System.Windows.Forms.ComboBox();
			this.lstTName2 = new System.Windows.Forms.ComboBox();
			this.lstdTName = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnYes.Location = new System.Drawing.Point(60, 120);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(88, 23);
			this.btnYes.TabIndex = 3;
			this.btnYes.Text = "Да";
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnNo.Location = new System.Drawing.Point(154, 120);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(88, 23);
			this.btnNo.TabIndex = 4;
			this.btnNo.Text = "Нет";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(248, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Отмена";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Text = "Сохранить вычисленные кривые в активный документ ОПИУМ?";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Text = "Кривая Т1";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 63);
			this.label3.Name = "label3";
			this.label3.Text = "Кривая Т2";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 90);
			this.label4.Name = "label4";
			this.label4.Text = "Кривая ΔT";
			// 
			// lstTName1
			// 
			this.lstTName1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lstTName1.Location = new System.Drawing.Point(86, 33);
			this.lstTName1.Name = "lstTName1";
			this.lstTName1.Size = new System.Drawing.Size(250, 21);
			this.lstTName1.TabIndex = 0;
			// 
			// lstTName2
			// 
			this.lstTName2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lstTName2.Location = new System.Drawing.Point(86, 60);
			this.lstTName2.Name = "lstTName2";
			this.lstTName2.Size = new System.Drawing.Size(250, 21);
			this.lstTName2.TabIndex = 1;
			// 
			// lstdTName
			// 
			this.lstdTName.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lstdTName.Location = new System.Drawing.Point(86, 87);
			this.lstdTName.Name = "lstdTName";
			this.lstdTName.Size = new System.Drawing.Size(250, 21);
			this.lstdTName.TabIndex = 2;
			// 
			// dlgOpiumSave
			// 
			this.AcceptButton = this.btnYes;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 152);
			this.Controls.Add(this.lstdTName);
			this.Controls.Add(this.lstTName2);
			this.Controls.Add(this.lstTName1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgOpiumSave";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Сохранение кривых в ОПИУМ";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

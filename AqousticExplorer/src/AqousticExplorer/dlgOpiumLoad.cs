/*
 * Lets the user pick two acoustic channel names and, optionally, a curve name for each channel
 * from an Opium document, and hands the choice back through public fields. The constructor fills
 * both channel lists from ACSNamesList and both curve lists from CRVNamesList, selecting the first
 * entry of each. Pressing load copies the selections into ChName1/ChName2, and into TName1/TName2
 * only for ticked checkboxes, then sets IDOK and closes. The caller reads IDOK and these fields
 * after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OpiumLib;


namespace AqousticExplorer
{
	/// <summary>
	/// Диалог загрузки данных из Опиума.
	/// </summary>
	public class dlgOpiumLoad : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.ComboBox lstChName1;
		private System.Windows.Forms.ComboBox lstChName2;
		private System.Windows.Forms.ComboBox lstTName1;
		private System.Windows.Forms.ComboBox lstTName2;

		public bool IDOK = false;
		OpiumLib.Document opiumDoc;

		public dlgOpiumLoad(OpiumLib.Document doc)
		{
			//
			// Required for Windows Form Designer support
			//
			opiumDoc = doc;
			InitializeComponent();	
			// по всем волновым акустикам
			Array anames = (Array)opiumDoc.ACSNamesList();
			// With no channels the dialog cannot be built, so the constructor throws instead of
			// returning.
			if (anames==null)
			{
				throw new Exception("В активном документе нет волновой акустики!");
			}

			// Loops over the array's own bounds, so an array whose lower bound is not zero is read
			// whole.
			for (int i=anames.GetLowerBound(0); i<=anames.GetUpperBound(0); i++)
			{
				this.lstChName1.Items.Add(anames.GetValue(i));
				this.lstChName2.Items.Add(anames.GetValue(i));
			}
			this.lstChName1.SelectedIndex = 0;
			this.lstChName2.SelectedIndex = 0;

			// по всем кривым
			Array cnames = (Array)opiumDoc.CRVNamesList();
			// Returning here leaves both curve lists empty and both checkboxes disabled, so TName1
			// and TName2 keep their empty defaults.
			if (cnames==null)
			{
				checkBox1.Enabled = false;
				checkBox2.Enabled = false;
				return;
			}

			for (int i=cnames.GetLowerBound(0); i<=cnames.GetUpperBound(0); i++)
			{
				this.lstTName1.Items.Add(cnames.GetValue(i));
				this.lstTName2.Items.Add(cnames.GetValue(i));
			}
			this.lstTName1.SelectedIndex = 0;
			this.lstTName2.SelectedIndex = 0;
		}

		/// <summary>
		/// Builds the controls only: with no document, every list stays empty.
		/// </summary>
		public dlgOpiumLoad()
		{
			InitializeComponent();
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
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.lstChName1 = new System.Windows.Forms.ComboBox();
			this.lstChName2 = new System.Windows.Forms.ComboBox();
			this.lstTName1 = new System.Windows.Forms.ComboBox();
			this.lstTName2 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOK.Location = new System.Drawing.Point(260, 127);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "Загрузить";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(260, 157);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "АКШ канал 1";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "АКШ канал 2";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBox1.Location = new System.Drawing.Point(9, 60);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(228, 17);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "Кривая первого вступления по каналу 1";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.checkBox2.Location = new System.Drawing.Point(9, 83);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(228, 17);
			this.checkBox2.TabIndex = 4;
			this.checkBox2.Text = "Кривая первого вступления по каналу 2";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// lstChName1
			// 
			this.lstChName1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstChName1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lstChName1.FormattingEnabled = true;
			this.lstChName1.Location = new System.Drawing.Point(86, 5);
			this.lstChName1.Name = "lstChName1";
			this.lstChName1.Size = new System.Drawing.Size(262, 21);
			this.lstChName1.TabIndex = 0;
			// 
			// lstChName2
			// 
			this.lstChName2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstChName2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lstChName2.FormattingEnabled = true;
			this.lstChName2.Location = new System.Drawing.Point(86, 30);
			this.lstChName2.Name = "lstChName2";
			this.lstChName2.Size = new System.Drawing.Size(262, 21);
			this.lstChName2.TabIndex = 1;
			// 
			// lstTName1
			// 
			this.lstTName1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstTName1.Enabled = false;
			this.lstTName1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lstTName1.FormattingEnabled = true;
			this.lstTName1.Location = new System.Drawing.Point(243, 57);
			this.lstTName1.Name = "lstTName1";
			this.lstTName1.Size = new System.Drawing.Size(105, 21);
			this.lstTName1.TabIndex = 3;
			// 
			// lstTName2
			// 
			this.lstTName2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstTName2.Enabled = false;
			this.lstTName2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lstTName2.FormattingEnabled = true;
			this.lstTName2.Location = new System.Drawing.Point(243, 83);
			this.lstTName2.Name = "lstTName2";
			this.lstTName2.Size = new System.Drawing.Size(105, 21);
			this.lstTName2.TabIndex = 5;
			// 
			// dlgOpiumLoad
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 191);
			this.Controls.Add(this.lstTName2);
			this.Controls.Add(this.lstTName1);
			this.Controls.Add(this.lstChName2);
			this.Controls.Add(this.lstChName1);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgOpiumLoad";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Загрузка данных из ОПИУМ";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public string ChName1;
		public string ChName2;
		/// <summary>
		/// An empty string means no curve was chosen for that channel.
		/// </summary>
		public string TName1 = "";
		public string TName2 = "";

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ChName1 = (string)lstChName1.Items[lstChName1.SelectedIndex];
			ChName2 = (string)lstChName2.Items[lstChName2.SelectedIndex];
			if (checkBox1.Checked)
				TName1 = (string)lstTName1.Items[lstTName1.SelectedIndex];
			if (checkBox2.Checked)
				TName2 = (string)lstTName2.Items[lstTName2.SelectedIndex];
			// IDOK becomes true only on this path; closing by cancel, Esc or the window frame
			// leaves it false.
			this.IDOK = true;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Both curve lists start disabled, so a list is usable only while its checkbox is ticked.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			lstTName1.Enabled = checkBox1.Checked;
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			lstTName2.Enabled = checkBox2.Checked;
		}
	}
}

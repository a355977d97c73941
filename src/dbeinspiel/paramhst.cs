/*
 * Collects a script folder, a target database and optional parameters, with the input controls
 * internal so the caller can read them after the dialog closes. OK starts disabled and is enabled
 * only while the folder box holds text, checked whenever that text changes, also when a folder
 * is picked. OK and Cancel carry dialog results, so closing needs no further handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dbeinspiel
{
	/// <summary>
	/// Summary description for paramhst.
	/// </summary>
	public class paramhst : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.TextBox eflstpfad;
		private System.Windows.Forms.Button pblstpfadauswahl;
		internal System.Windows.Forms.ComboBox DatabaseBox;
		internal System.Windows.Forms.TextBox efoptpar;
		private System.Windows.Forms.Label loptionalepar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button pbok;
		private System.Windows.Forms.Button pbcancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.ComponentModel.Container components;
		public paramhst()
		{
			//
			// Required for Windows Form Designer support
			//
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
			this.eflstpfad = new System.Windows.Forms.TextBox();
			this.pblstpfadauswahl = new System.Windows.Forms.Button();
			this.DatabaseBox = new System.Windows.Forms.ComboBox();
			this.efoptpar = new System.Windows.Forms.TextBox();
			this.loptionalepar = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pbok = new System.Windows.Forms.Button();
			this.pbcancel = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// eflstpfad
			// 
			this.eflstpfad.Location = new System.Drawing.Point(136, 8);
			this.eflstpfad.Name = "eflstpfad";
			this.eflstpfad.Size = new System.Drawing.Size(288, 20);
			this.eflstpfad.TabIndex = 0;
			this.eflstpfad.TextChanged += new System.EventHandler(this.enable_disable);
			// 
			// pblstpfadauswahl
			// 
			this.pblstpfadauswahl.Location = new System.Drawing.Point(432, 7);
			this.pblstpfadauswahl.Name = "pblstpfadauswahl";
			this.pblstpfadauswahl.Size = new System.Drawing.Size(75, 23);
			this.pblstpfadauswahl.TabIndex = 1;
			this.pblstpfadauswahl.Text = "Auswahl";
			this.pblstpfadauswahl.Click += new System.EventHandler(this.pblstpfadauswahl_Click);
			// 
			// DatabaseBox
			// 
			this.DatabaseBox.Items.AddRange(new object[] {
														"EMADB"});
			this.DatabaseBox.Location = new System.Drawing.Point(136, 40);
			this.DatabaseBox.Name = "DatabaseBox";
			this.DatabaseBox.Size = new System.Drawing.Size(121, 21);
			this.DatabaseBox.TabIndex = 2;
			this.DatabaseBox.Text = "EMADB";
			// 
			// efoptpar
			// 
			this.efoptpar.Location = new System.Drawing.Point(136, 72);
			this.efoptpar.Name = "efoptpar";
			this.efoptpar.Size = new System.Drawing.Size(368, 20);
			this.efoptpar.TabIndex = 3;
			// 
			// loptionalepar
			// 
			this.loptionalepar.Location = new System.Drawing.Point(8, 74);
			this.loptionalepar.Name = "loptionalepar";
			this.loptionalepar.Size = new System.Drawing.Size(112, 16);
			this.loptionalepar.TabIndex = 4;
			this.loptionalepar.Text = "optionale Parameter";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Datenbank";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Verzeichnis der Skripte";
			// 
			// pbok
			// 
			this.pbok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.pbok.Enabled = false;
			this.pbok.Location = new System.Drawing.Point(16, 112);
			this.pbok.Name = "pbok";
			this.pbok.Size = new System.Drawing.Size(75, 23);
			this.pbok.TabIndex = 7;
			this.pbok.Text = "OK";
			// 
			// pbcancel
			// 
			this.pbcancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.pbcancel.Location = new System.Drawing.Point(120, 112);
			this.pbcancel.Name = "pbcancel";
			this.pbcancel.Size = new System.Drawing.Size(75, 23);
			this.pbcancel.TabIndex = 8;
			this.pbcancel.Text = "Abbrechen";
			// 
			// paramhst
			// 
			this.AcceptButton = this.pbok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.pbcancel;
			this.ClientSize = new System.Drawing.Size(520, 157);
			this.Controls.Add(this.pbcancel);
			this.Controls.Add(this.pbok);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.loptionalepar);
			this.Controls.Add(this.efoptpar);
			this.Controls.Add(this.DatabaseBox);
			this.Controls.Add(this.pblstpfadauswahl);
			this.Controls.Add(this.eflstpfad);
			this.Name = "paramhst";
			this.Text = "Datenbankskripte einspielen";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Any non-empty text enables OK, even spaces or a path that does not exist.
		/// </summary>
		private void enable_disable(object sender, System.EventArgs e)
		{
			if (this.eflstpfad.Text.Length > 0)
			{
				this.pbok.Enabled = true;}
			else
			{
				this.pbok.Enabled = false;
			}
		}

		private void pblstpfadauswahl_Click(object sender, System.EventArgs e)
		{
			if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				this.eflstpfad.Text = this.folderBrowserDialog1.SelectedPath;
			}
			
		}
	}
}

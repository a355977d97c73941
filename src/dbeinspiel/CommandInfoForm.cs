/*
 * Shows the assembled tool command line in an editable text box; the caller reads mssqlbataufruf
 * after ShowDialog returns and runs whatever text it holds then.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace dbeinspiel
{
	/// <summary>
	/// Zusammenfassung für CommandInfoForm.
	/// </summary>
	public class CommandInfoForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public so StartProgramm can fill it before the dialog opens and read it after it closes.
		/// </summary>
		public System.Windows.Forms.TextBox mssqlbataufruf;
		private System.Windows.Forms.Button OK;
		private System.ComponentModel.Container components = null;

		public CommandInfoForm()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.mssqlbataufruf = new System.Windows.Forms.TextBox();
			this.OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mssqlbataufruf
			// 
			this.mssqlbataufruf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mssqlbataufruf.Location = new System.Drawing.Point(8, 8);
			this.mssqlbataufruf.Name = "mssqlbataufruf";
			this.mssqlbataufruf.Size = new System.Drawing.Size(624, 20);
			this.mssqlbataufruf.TabIndex = 1;
			this.mssqlbataufruf.Text = "";
			// 
			// OK
			// 
			this.OK.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.OK.Location = new System.Drawing.Point(277, 40);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(88, 24);
			this.OK.TabIndex = 2;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// CommandInfoForm
			// 
			this.AcceptButton = this.OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(642, 69);
			this.ControlBox = false;
			this.Controls.Add(this.OK);
			this.Controls.Add(this.mssqlbataufruf);
			this.MaximumSize = new System.Drawing.Size(2000, 98);
			this.MinimumSize = new System.Drawing.Size(150, 98);
			this.Name = "info";
			this.Text = "info";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This button, also bound to Enter, closes the dialog; the hidden control box offers no
		/// close button.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}

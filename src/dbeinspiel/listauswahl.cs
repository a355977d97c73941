/*
 * Lets the user tick the script lists to run and open result files in Excel. Main creates the form
 * with an empty list; StartProgramm adds the names it found with SetListenAuswahl, shows the form
 * modally and, on OK, reads listenauswahl. The run button fills listenauswahl from the ticked
 * items before its OK result closes the dialog, while Beenden closes with Cancel and sets
 * wantToEnd. Result files are looked up under Results in the current folder, where the run writes
 * them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace dbeinspiel
{
	/// <summary>
	/// Zusammenfassung für listauswahl.
	/// </summary>
	public class listauswahl : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button buttonOpenInExcel;
		/// <summary>
		/// Set by Beenden and by StartProgramm when no data path is found; StartProgramm then
		/// shows no message that no list was found.
		/// </summary>
		public bool wantToEnd;
		/// <summary>
		/// Holds the list names that were ticked when the run button was last clicked; each click
		/// clears it first.
		/// </summary>
		internal System.Collections.ArrayList listenauswahl = new ArrayList();
		public bool firstStart = true;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button buttonHilfe;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public listauswahl(System.Collections.ArrayList listen)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung.
			//
			InitializeComponent();

			for (int i=0; i<listen.Count; i++)
			{
				checkedListBox1.Items.Add(listen[i].ToString());
			}
		}
		/// <summary>
		/// Adds only names not already present, so repeated calls add no duplicates; the box sorts
		/// the entries itself.
		/// </summary>
		public void SetListenAuswahl(System.Collections.ArrayList listen)
		{
			for (int i=0; i<listen.Count; i++)
			{
				if (!checkedListBox1.Items.Contains(listen[i].ToString()))
				{
					checkedListBox1.Items.Add(listen[i].ToString());
				} 
			}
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
			this.label1 = new System.Windows.Forms.Label();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.buttonOpenInExcel = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.buttonHilfe = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(374, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bitte wählen Sie unten die DB-SQL-Skripte aus ...";
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.HorizontalScrollbar = true;
			this.checkedListBox1.Location = new System.Drawing.Point(12, 40);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(515, 184);
			this.checkedListBox1.Sorted = true;
			this.checkedListBox1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(12, 240);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(262, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "DB-SQL-Skripte einspielen ...";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(428, 298);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(99, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "Beenden";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(323, 240);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(99, 23);
			this.button3.TabIndex = 4;
			this.button3.Text = "Alle auswählen";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(428, 240);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(99, 23);
			this.button4.TabIndex = 5;
			this.button4.Text = "Alle abwählen";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// buttonOpenInExcel
			// 
			this.buttonOpenInExcel.Location = new System.Drawing.Point(12, 269);
			this.buttonOpenInExcel.Name = "buttonOpenInExcel";
			this.buttonOpenInExcel.Size = new System.Drawing.Size(262, 23);
			this.buttonOpenInExcel.TabIndex = 6;
			this.buttonOpenInExcel.Text = "Ausgewählte Analysergebnisse in Excel anzeigen";
			this.buttonOpenInExcel.UseVisualStyleBackColor = true;
			this.buttonOpenInExcel.Click += new System.EventHandler(this.buttonOpenInExcel_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(12, 298);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(262, 23);
			this.button5.TabIndex = 7;
			this.button5.Text = "Gesamtergebnis in Excel anzeigen";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// buttonHilfe
			// 
			this.buttonHilfe.Location = new System.Drawing.Point(428, 269);
			this.buttonHilfe.Name = "buttonHilfe";
			this.buttonHilfe.Size = new System.Drawing.Size(99, 23);
			this.buttonHilfe.TabIndex = 8;
			this.buttonHilfe.Text = "Hilfe";
			this.buttonHilfe.UseVisualStyleBackColor = true;
			this.buttonHilfe.Click += new System.EventHandler(this.buttonHilfe_Click);
			// 
			// listauswahl
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(539, 342);
			this.Controls.Add(this.buttonHilfe);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.buttonOpenInExcel);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "listauswahl";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SQL-Skript-Tool";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The button's DialogResult is OK, so the dialog closes with OK after this handler has
		/// copied the ticked names.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			listenauswahl.Clear();
			for (int i=0; i<this.checkedListBox1.CheckedItems.Count; i++)
			{
				listenauswahl.Add(this.checkedListBox1.CheckedItems[i].ToString());
			}
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i<this.checkedListBox1.Items.Count; i++)
			{
				this.checkedListBox1.SetItemChecked(i, true);
			}
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i<this.checkedListBox1.Items.Count; i++)
			{
				this.checkedListBox1.SetItemChecked(i, false);
			}
		}

		/// <summary>
		/// Each ticked name maps to its result file as in the run, by replacing .lst with .TXT, so
		/// stp.lst becomes Results\stp.TXT; existing files open in Excel and missing ones are
		/// collected and reported together.
		/// </summary>
		private void buttonOpenInExcel_Click(object sender, System.EventArgs e)
		{
			string nResultFileNotEvolved = @"Folgende Ergebnisdateien konnten nicht angezeigt werden, weil bisher noch keine zugehörigen Prüfoperationen gelaufen sind: " + "\n\n";
			int lengthBefore = nResultFileNotEvolved.Length;
			foreach(object x in checkedListBox1.CheckedItems)
			{
				string myarguments = "\"" + System.IO.Directory.GetCurrentDirectory()+ @"\Results\" + x.ToString().Replace(".lst", ".TXT") + "\"";
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+ @"\Results\" + x.ToString().Replace(".lst", ".TXT")))
				{
					try
					{
						System.Diagnostics.Process.Start("excel", myarguments);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
				else
				{
					nResultFileNotEvolved = nResultFileNotEvolved + x.ToString().Replace(".lst", ".TXT") + "\n";
				}
			}
			// The message is shown only if at least one name was added after its fixed header.
			if (nResultFileNotEvolved.Length > lengthBefore)
			{
				MessageBox.Show(nResultFileNotEvolved);
			}			
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			wantToEnd = true;
		}

		/// <summary>
		/// Opens the combined result file that StartProgramm writes, if it exists.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+ @"\Results\Gesamtergebnis.txt"))
			{
				System.Diagnostics.Process.Start("excel", "\"" + System.IO.Directory.GetCurrentDirectory()+ @"\Results\Gesamtergebnis.txt" + "\"");
			}
			else
			{
				MessageBox.Show("Es liegt derzeit keine Gesamtergebnisdatei vor. \nBitte lassen Sie mindestens eine Prüfoperation laufen.");
			}
		}

		/// <summary>
		/// Opens the help document next to the executable in Word.
		/// </summary>
		private void buttonHilfe_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("winword", "\"" + Application.StartupPath+ @"\Hinweise_für_SQL-Skripte.doc" + "\"");
		}
	}
}

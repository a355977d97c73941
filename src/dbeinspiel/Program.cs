/*
 * Runs each selected script list through the batch SQL tool and collects the results. Main creates
 * the list-selection dialog and hands it to StartProgramm. StartProgramm parses the arguments,
 * finds the tool in the registry and the data path through ConfigDB, and takes the lists from the
 * arguments, the working directory or the dialog. It then starts one tool process per list while
 * the abschluss window shows the tool's output. A run stops at the first non-zero exit code; on
 * success the per-list result files are joined into Results\Gesamtergebnis.txt, and all relative
 * paths resolve against the current directory.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace dbeinspiel
{
	/// <summary>
	/// Zusammenfassung für abschluss.
	/// </summary>
	public class abschluss : System.Windows.Forms.Form
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		public System.Windows.Forms.ListBox ResultListBox;
		private System.ComponentModel.Container components = null;

		public abschluss()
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
			this.ResultListBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// ResultListBox
			// 
			this.ResultListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ResultListBox.Location = new System.Drawing.Point(0, 0);
			this.ResultListBox.Name = "lbmssqlbatresult";
			this.ResultListBox.Size = new System.Drawing.Size(698, 147);
			this.ResultListBox.TabIndex = 2;
			// 
			// abschluss
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(698, 149);
			this.Controls.Add(this.ResultListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "abschluss";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "dbeinspiel.exe";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Blocks the calling thread for four seconds so the finished progress window stays
		/// readable before StartProgramm closes it; the window processes no messages during this
		/// pause.
		/// </summary>
		public void warten()
		{
			System.Threading.Thread.Sleep(4000);
		}
	}
}



namespace dbeinspiel
{
	/// <summary>
	/// Zusammenfassung für Program.
	/// </summary>
	class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// The dialog is created up front so StartProgramm can fill it, show it and set its
			// wantToEnd flag when no data path is found.
			listauswahl zeigeListen = new listauswahl(new System.Collections.ArrayList());
			// StartProgramm returns true only when the data path is missing or the tool exits
			// with a non-zero code; registry failures and other exceptions are reported inside
			// it and do not lead to this message.
			bool fehlerAufgetreten = StartProgramm(ref args, zeigeListen);
			if (fehlerAufgetreten)
			{
				MessageBox.Show("Beim Einspielen der SQL-Skripte ist ein Fehler aufgetreten!\n" +
					"Bitte kontaktieren Sie die Support-Hotline im Anschluß an die Installation.",
					"Fehler beim Einspielen der SQL-Skripte",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// args is passed by ref because the hst dialog can replace the whole argument array with
		/// its own space-separated options.
		/// </summary>
		private static bool StartProgramm(ref string[] args, listauswahl la)
		{
			bool fehler = false;
			// Usage text is shown only when the first argument is -?, -h, /? or /h; any other
			// call, including one with no arguments, runs the scripts.
			if (args.Length == 0 || args.Length > 0 && args[0] != "-?" && args[0] != "-h" && args[0] != "/?" && args[0] != "/h")
			{
				string mssqlbatPfad = "";
				string datenPfad = "";
				// The database name comes from settings in lower case, and the user switch is
				// built from settings, so a setting of x gives -ux; the db: and -u arguments
				// override both.
				string db = Properties.Settings.Default.DB.ToLower();
				string dbuser = "-u" + Properties.Settings.Default.DBUser;
				bool typeini = false;
				bool noiniSpecified = false;
				bool noiniPfad = false;
				bool info = false;
				bool silent = false;
				bool alleListen = false;
				string rbatchresult = "";
				ArrayList sonstigeParameter = new ArrayList();
				ArrayList listcollection = new ArrayList();

				if (args.Length > 0)
				{
					// An argument starting with hst opens the parameter dialog; its database,
					// working directory and option string replace db, the current directory and
					// args, and cancelling ends the run without an error.
					if (args[0].ToLower().StartsWith("hst"))
					{
						paramhst dialog = new paramhst();
						if (dialog.ShowDialog()==DialogResult.OK)
						{
							db = dialog.DatabaseBox.Text;
							System.Environment.CurrentDirectory = dialog.eflstpfad.Text;
							args = dialog.efoptpar.Text.Split(' ');
						}
						else
							return fehler;
					}
					// Every argument is tested against every rule, so one argument can match
					// several; for example -dC:\Daten sets datenPfad to C:\Daten, while -x is
					// neither a list nor a known switch and is passed on to the tool.
					for (int i=0; i<args.Length; i++)
					{
						if (args[i].ToLower().StartsWith("db:"))
						{
							db = args[i].Substring(3);
						}
						if (args[i].ToLower().StartsWith("info"))
						{
							info = true;
						}
						if (args[i].ToLower() == "silent")
						{
							silent = true;
						}
						if (args[i].ToLower() == "alllst")
						{
							alleListen = true;
						}
						if (args[i].StartsWith("-u"))
						{
							dbuser = args[i];
						}
						if (args[i].StartsWith("-d"))
						{
							datenPfad = args[i].Substring(2);
						}
						// Any argument that contains a hyphen is passed on unchanged, except -q,
						// -u, -d and -b, which are built below; -t stops the automatic type.ini
						// and -i stops the automatic ini lookup.
						if (args[i].IndexOf('-') != -1 && !args[i].StartsWith("-q") && !args[i].StartsWith("-u") && !args[i].StartsWith("-d") && !args[i].StartsWith("-b"))
						{
							if (args[i].StartsWith("-t"))
								typeini = true;
							// -i[datenpfad] is not passed on; it only makes the ini lookup below
							// search in the data path, and it clears a -i seen earlier.
							if (args[i].ToLower().StartsWith("-i[datenpfad]"))
							{
								noiniPfad = true;
								noiniSpecified = false;
								continue;
							}
							if (args[i].StartsWith("-i"))
								noiniSpecified = true;
							sonstigeParameter.Add(args[i]);
						}
						// Arguments ending in .lst are collected as lists in the given order; any
						// such list skips the directory scan.
						if (args[i].ToLower().EndsWith(".lst"))
						{
							listcollection.Add(args[i]);
						}
					}
				}
				// The tool path is read from the first registry key and, if that fails, from the
				// second; when both fail mssqlbatPfad stays empty and the later Process.Start
				// throws into the outer catch.
				try
				{
					// Zum Ermitteln des Pfads zu MSSQLBAT.EXE Versuch aus der Registry über DBMSTools4
					// anschliessend Versuch über eine alte dbmstools3-Datenbank
					RegistryKey dbmstools4Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\CynoTro\\Components\\B0001315\\Versions\\1.0\\ProtectedDirectories");
					mssqlbatPfad = dbmstools4Key.GetValue("FixedProgDir") + "\\" + dbmstools4Key.GetValue("ProgDir") + "\\mssqlbat.exe";
					Console.WriteLine(mssqlbatPfad);
					dbmstools4Key.Close();
				}
				catch
				{
					try
					{
						RegistryKey dbmstools3Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\CynoTro\\Components\\IT000030\\Versions\\1.0\\ProtectedDirectories");
						mssqlbatPfad = dbmstools3Key.GetValue("FixedProgDir") + "\\" + dbmstools3Key.GetValue("ProgDir") + "\\mssqlbat.exe";
						Console.WriteLine(mssqlbatPfad);
						dbmstools3Key.Close();
					}
					catch
					{
						MessageBox.Show("Pfad Dbmstools konnte nicht gefunden werden","Fehler",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				try
				{
					// The configured data path is used only for the default database and only when
					// no -d argument was given; another database without -d leaves the path empty.
					if (db.ToLower()==Properties.Settings.Default.DB.ToLower() && datenPfad=="")
					{
						datenPfad = configdbnamespace.ConfigDB.DataPath;
					}

					// An empty path is reported by throwing into the local catch, which sets
					// fehler, and fehler skips the directory scan and the run below.
					if (datenPfad == null || datenPfad == string.Empty)
					{
						la.wantToEnd = true;
						throw new Exception();
					}
				}
				catch
				{
					MessageBox.Show("Der Datenpfad konnte nicht gefunden werden",
						"Fehler",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					fehler = true;
				}

				try
				{
					// Without explicit lists, all *.lst files in the current directory are taken;
					// ArrayList.Sort sets the final order, ascending by name.
					if (listcollection.Count == 0 && !fehler)
					{
						DirectoryInfo di = new DirectoryInfo(System.IO.Directory.GetCurrentDirectory());
						FileInfo[] listFiles = di.GetFiles("*.lst");
						Array.Sort(listFiles, new FileInfoComparer());
						foreach(FileInfo f in listFiles)
						{
							listcollection.Add(f.Name);
						}
						listcollection.Sort();
						// With two or more lists and neither alllst nor silent, the dialog
						// decides; the collection is emptied first, so Cancel leaves nothing to
						// run.
						if (listcollection.Count>1 && !alleListen && !silent)
						{
							la.SetListenAuswahl(listcollection);
							listcollection.Clear();
							if (la.ShowDialog()==DialogResult.OK)
							{
								for (int k=0; k<la.listenauswahl.Count; k++)
									listcollection.Add(la.listenauswahl[k].ToString());
							}
						}
					}

					// Unless fehler is set, the block below runs when there is a list or any dll or
					// exe in a prg subfolder; without prg, *.123 files in the current directory
					// count instead.
					DirectoryInfo dbanz = new DirectoryInfo(System.IO.Directory.GetCurrentDirectory());
					FileInfo [] dbdll = dbanz.GetFiles("*.123");
					FileInfo [] dbexe = dbanz.GetFiles("*.123");
					if (System.IO.Directory.Exists("prg"))
					{
						dbdll = dbanz.GetFiles(@"prg\*.dll");
						dbexe = dbanz.GetFiles(@"prg\*.exe");
					}

					if (!fehler && (listcollection.Count > 0 || dbdll.Length > 0 || dbexe.Length > 0))
					{						
						// File.Delete does not throw when a file is absent, so a first run also
						// passes here.
						System.IO.File.Delete("results.txt");
						System.IO.File.Delete("dbeinspiel.log");
						abschluss a = new abschluss();
						if (silent)
						{
							a.Hide();
						}
						string overallResult = string.Empty;
						foreach (string lst in listcollection)
						{
							// Output names come from the list name: stp.lst gives Results\stp.TXT,
							// Logs\stp.LOG, Commandlogs\stp.LOG and the caption -rcapstp; only a
							// lower-case .lst is replaced.
							rbatchresult = lst.Replace(".lst", ".TXT");
							Process mssqlbat = new Process();
							mssqlbat.StartInfo.FileName = mssqlbatPfad;
							mssqlbat.StartInfo.Arguments = "-q" + lst + " " + dbuser + 
								" -d" + datenPfad + 
								" -rResults" + Path.DirectorySeparatorChar + rbatchresult + 
								" -lLogs" + Path.DirectorySeparatorChar + rbatchresult.Replace(".TXT",".LOG") +
								" -cCommandlogs" + Path.DirectorySeparatorChar + rbatchresult.Replace(".TXT",".LOG") +
								" -b" + db + " -rcap" + rbatchresult.Replace(".TXT","") + " -rfld -o";

							// Passed-on parameters follow the built ones, in the order they were
							// given.
							for (int i=0; i<sonstigeParameter.Count; i++)
								mssqlbat.StartInfo.Arguments = mssqlbat.StartInfo.Arguments + " " + sonstigeParameter[i].ToString();							

							// type.ini is added only when it exists in the current directory and
							// no -t was given.
							if (!typeini)
							{
								try 
								{	
									if (System.IO.File.Exists("type.ini"))
										mssqlbat.StartInfo.Arguments = mssqlbat.StartInfo.Arguments + " -ttype.ini";
								}
								catch
								{};
							}
							// Without -i, mssql.ini is preferred over mssqlbat.ini, searched in
							// the current directory or, after -i[datenpfad], in the data path; if
							// neither exists no -i is added.
							if (!noiniSpecified)
							{
								try
								{
									string dp = "";
									if (noiniPfad)
										dp = datenPfad + Path.DirectorySeparatorChar;
									if (System.IO.File.Exists(dp + "mssql.ini"))
										mssqlbat.StartInfo.Arguments = mssqlbat.StartInfo.Arguments + " -i" + dp + "mssql.ini";
									else
										if (System.IO.File.Exists(dp + "mssqlbat.ini"))
										mssqlbat.StartInfo.Arguments = mssqlbat.StartInfo.Arguments + " -i" + dp + "mssqlbat.ini";
								}
								catch
								{};
							}

							Console.WriteLine(mssqlbat.StartInfo.Arguments);
							// UseShellExecute must be false for output redirection to work; the
							// window settings keep the console tool hidden.
							mssqlbat.StartInfo.UseShellExecute = false;
							mssqlbat.StartInfo.RedirectStandardError = true;
							mssqlbat.StartInfo.RedirectStandardOutput = true;
							mssqlbat.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
							mssqlbat.StartInfo.CreateNoWindow = true;

							// In info mode the user sees the full command line and may edit it; it
							// is split after the first .exe, so C:\T\mssqlbat.exe -qa.lst gives
							// the file C:\T\mssqlbat.exe and the arguments -qa.lst, dropping one
							// separating space.
							if (info)
							{
								CommandInfoForm infoForm = new CommandInfoForm();
								infoForm.mssqlbataufruf.Text = mssqlbat.StartInfo.FileName + " " + mssqlbat.StartInfo.Arguments;
								infoForm.ShowDialog();
								int endindex = infoForm.mssqlbataufruf.Text.IndexOf(".exe")+4;
								mssqlbat.StartInfo.FileName = infoForm.mssqlbataufruf.Text.Substring(0, endindex);
								mssqlbat.StartInfo.Arguments = infoForm.mssqlbataufruf.Text.Substring(endindex+1);
							}
							// The window is shown without ShowDialog, so only the Refresh calls
							// repaint it while this thread waits on the process.
							a.Cursor = Cursors.WaitCursor;
							if (!silent)
							{
								a.Show();
								a.TopMost = true;
							}
							a.Text = "SQL-Skripte werden eingespielt...";
							a.Refresh();
							mssqlbat.Start();
							// Standard error is read alongside, so the tool never blocks on a full
							// error pipe while standard output is read below.
							System.Threading.Tasks.Task<string> fehlerausgabe = mssqlbat.StandardError.ReadToEndAsync();
							// ReadLine blocks until it gets a line or the end of the stream, so
							// the inner loop drains standard output until the tool closes it;
							// WaitForExit(100) then polls until the process ends.
							while (!mssqlbat.HasExited)
							{
								string line = mssqlbat.StandardOutput.ReadLine();
								while (line != null)
								{
									a.ResultListBox.Items.Add(line);
									// Selecting and then deselecting the last item scrolls it into
									// view without leaving it highlighted.
									a.ResultListBox.SetSelected(a.ResultListBox.Items.Count-1, true);
									a.ResultListBox.SetSelected(a.ResultListBox.Items.Count-1, false);
									line = mssqlbat.StandardOutput.ReadLine();
								}
								a.Refresh();
								mssqlbat.WaitForExit(100);
							}
							// On a non-zero exit any remaining output is shown and the window is
							// made visible even in silent mode; the first standard-error line is
							// then written to dbeinspiel.log and shown in a message box.
							if (mssqlbat.ExitCode != 0)
							{
								string line = mssqlbat.StandardOutput.ReadLine();
								while (line != null)
								{
									a.ResultListBox.Items.Add(line);
									a.ResultListBox.SetSelected(a.ResultListBox.Items.Count-1, true);
									a.ResultListBox.SetSelected(a.ResultListBox.Items.Count-1, false);
									line = mssqlbat.StandardOutput.ReadLine();
								}
								a.Refresh();
								System.IO.StringReader sr = new System.IO.StringReader(fehlerausgabe.Result);
								string readStr = sr.ReadLine();
								fehler = true;
								a.Show();
								a.TopMost = true;
								try
								{
 									byte[] buffer = new System.Text.UTF8Encoding(false).GetBytes(readStr);
									System.IO.FileStream f = System.IO.File.Create("dbeinspiel.log");
									f.Write(buffer, 0, buffer.Length);
									f.Close();
								}
								catch
								{
								}
								MessageBox.Show(readStr, "mssqlbat.exe",
									MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							a.Cursor = Cursors.Default;
							mssqlbat.Close();
							// The first failing list stops the run, so later lists and the
							// combined result file are skipped.
							if (fehler)
							{
								break;
							}
							// Each list's result file is appended as read with the system default
							// encoding; a missing result file throws into the outer catch.
							overallResult = overallResult + ReadFile(@"Results\" + rbatchresult);
						}
						if (!fehler)
						{
							a.Text = "SQL-Skript-Tool wird beendet...";
							a.Refresh();
							// When einmal.txt exists, the processed list files are deleted after a
							// successful run, so the next scan no longer finds them; failures on
							// single files are ignored.
							if (System.IO.File.Exists("einmal.txt"))
							{
								foreach(string lst in listcollection)
								{
									try
									{
										System.IO.File.Delete(lst);
									}
									catch
									{
									};
								}
							}
							try
							{
								// The combined file is overwritten on every run, using the same
								// default encoding the parts were read with.
								System.IO.StreamWriter sr = new System.IO.StreamWriter(@"Results\Gesamtergebnis.txt", false, System.Text.Encoding.Default);
								sr.Write(overallResult);
								sr.Close();
							}
							catch (Exception e)
							{
								MessageBox.Show(e.Message,"Fehler beim Schreiben der Gesamtergebnisdatei");
							}
							// The final text stays up for four seconds unless the run is silent.
							if (!silent) a.warten();
							a.Close();
						}
					}
					else
					{
						string message = "Es wurde keine Liste als Parameter mitgegeben und es konnte\n";
						message += "konnte auch keine Liste im aktuellen Verzeichnis gefunden werden.";
						// After Beenden or a missing data path (wantToEnd) the user has had the answer.
						if (!la.wantToEnd) MessageBox.Show(message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				catch (Exception e)
				{
					// Exceptions from the scan, the process start or result reading are shown here
					// but leave fehler unchanged, so Main shows no second error.
					MessageBox.Show(e.Message,
						"Fehler",
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				string message = "Aufruf:\ndbeinspiel [<name der Liste.lst>] [sonstige Parameter]\n\n";
				message += "<name der Liste.lst>\t\tName der einzuspielenden Liste z.B. stp.lst\n";
				message += "Wird keine Liste angegeben, werden mit dem Parameter alllst oder silent alle Listen (*.lst) im aktuellen Verzeichnis gesucht und eingespielt.\n";
				message += "Ohne Liste und Parameter alllst oder silent muss bei mehreren Listen im Verzeichnis eine Listenauswahl über den Dialog getroffen werden.\n\n";
				message += "db:<dbname>\t\t\tz.B. db:aslokal (Standard: KIS)\n";
				message += "-i[datenpfad]\t\t\tnimmt die ini aus dem Datenpfad\n";
				message += "silent\t\t\t\tkein Meldungsfenster im Erfolgsfall\n";
				message += "alllst\t\t\t\talle im Verzeichnis gefundene Listen werden eingespielt\n";
				message += "info\t\t\t\tzeigt die Argumente von mssqlbat.exe in einem Dialog\n";
				message += "sonstige Parameter\t\t\tweitere Parameter des mssqlbat.exe";
				MessageBox.Show(message, "Parameterinfo", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return fehler;
		}
		/// <summary>
		/// Orders FileInfo by name, case-insensitively and descending, because it compares y with
		/// x.
		/// </summary>
		internal class FileInfoComparer : IComparer<FileInfo>
		{
			public int Compare(FileInfo x, FileInfo y)
			{
				return new System.Collections.CaseInsensitiveComparer().Compare(y.Name, x.Name);
			}
		}
		private static string getDescCaptionFromFile(string fileLST)
		{
			string pfadSQL = fileLST.Replace(".lst", ".sql");
			string DescCaption = "";
			try
			{
				// Datei lesen 
				System.IO.StreamReader sr = new System.IO.StreamReader(pfadSQL); 
				string sqlText = sr.ReadToEnd(); 
				// StreamReader schließen 
				sr.Close(); 
				//   Zwischen den /*#= und =#*/ steht die Beschreibung
				int start = sqlText.IndexOf("/*#=");
				int end = sqlText.IndexOf("=#*/");
				DescCaption = sqlText.Substring(start,end-start);
				DescCaption = DescCaption.Replace("/*","");
				DescCaption = DescCaption.Replace("*/","");
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Fehler beim Zugriff auf eine .lst - Datei",ex.Message,MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return DescCaption;
		}
		/// <summary>
		/// Reads a whole file with the system default encoding; exceptions reach the caller.
		/// </summary>
		private static string ReadFile(string fileName)
		{
			System.IO.StreamReader sr = new System.IO.StreamReader(fileName, System.Text.Encoding.Default); 
			string result = sr.ReadToEnd();
			sr.Close();
			return result;
		}

	}
}

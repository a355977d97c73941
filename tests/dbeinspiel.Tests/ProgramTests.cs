/*
 * Runs dbeinspiel through its entry point, as the start command does, in a fresh folder of lists
 * and scripts, with the registry pointing at the tool stand-in in stubs and at a fresh data folder.
 * A WinForms timer records and closes each message box and does the next step on the open dialog;
 * a thread records the lines of a visible progress window. Excel and Word are replaced by scripts
 * that write their name and argument to calls.txt in the current folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace dbeinspiel.Tests
{
	/// <summary>
	/// Each test gets its own instance, so folder and data are new, empty temp folders for every
	/// test. The static constructor sets up the registry location and PATH only once. The
	/// constructor and Dispose wrap each test in the folder that Program treats as its current
	/// directory.
	/// </summary>
	public class ProgramTests : IDisposable
	{
		const string Components = "Software\\CynoTro\\Components\\";
		/// <summary>
		/// Path of the stubs folder, set once by the static constructor. Tool uses it as the
		/// default FixedProgDir, so the registry resolves to its mssqlbat folder.
		/// </summary>
		static readonly string Stubs;
		/// <summary>
		/// folder receives the lists, scripts, Results, Logs and calls.txt; data is the folder
		/// registered as the data path.
		/// </summary>
		readonly string folder = NewFolder(), data = NewFolder();
		/// <summary>Caption and text of each message box, in order.</summary>
		readonly List<string> messages = new List<string>();
		/// <summary>The lines of the progress window, or null when it was not shown.</summary>
		List<string> windowLines;

		/// <summary>
		/// Runs before the first test. The registry location must be set here, before any code
		/// touches Registry, and the scripts must be on PATH before any button can start excel or
		/// winword.
		/// </summary>
		static ProgramTests()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test binaries until a folder has a stubs child; with none, dir
			// ends as null and Path.Combine throws, failing the whole class.
			while (!Directory.Exists(Path.Combine(dir, "stubs")))
				dir = Path.GetDirectoryName(dir);
			Stubs = Path.Combine(dir, "stubs");
			// Points MONO_REGISTRY_PATH at a fresh empty folder, so every key the tests read
			// starts out absent until a constructor or test creates it.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder());
			string bin = NewFolder();
			foreach (string program in new[] { "excel", "winword" })
				File.WriteAllText(Path.Combine(bin, program), "#!/bin/sh\nprintf '%s %s\\n' " + program + " \"$1\" >> calls.txt\n");
			Process.Start("chmod", "+x " + bin + "/excel " + bin + "/winword").WaitForExit();
			// Prepending bin makes the bare names excel and winword resolve to these scripts ahead
			// of any other program.
			Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
		}

		/// <summary>
		/// The current directory is set first because Program resolves lists, Results and ini files
		/// against it. B0001315 is the first key Program tries for the tool, and K0000128's Data
		/// value is the data path that MissingDataPathIsReported removes.
		/// </summary>
		public ProgramTests()
		{
			Environment.CurrentDirectory = folder;
			Tool("B0001315");
			Registry.LocalMachine.CreateSubKey(Components + "K0000128").SetValue("Data", data);
		}

		public void Dispose()
		{
			// Leaves folder before deleting it, so later code does not run in a removed directory.
			Environment.CurrentDirectory = Path.GetTempPath();
			Directory.Delete(folder, true);
			Directory.Delete(data, true);
		}

		static string NewFolder()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dbeinspiel" + Guid.NewGuid().ToString("N"))).FullName;
		}

		/// <summary>
		/// Points component at the tool folder mssqlbat in folder, by default the stand-in's.
		/// </summary>
		static void Tool(string component, string folder = null)
		{
			// The key path matches the one Program opens. Program joins FixedProgDir, ProgDir and
			// mssqlbat.exe with backslashes, so the default gives Stubs\mssqlbat\mssqlbat.exe, as
			// InfoRunsTheEditedCommandLine expects.
			RegistryKey key = Registry.LocalMachine.CreateSubKey(Components + component + "\\Versions\\1.0\\ProtectedDirectories");
			key.SetValue("FixedProgDir", folder ?? Stubs);
			key.SetValue("ProgDir", "mssqlbat");
		}

		void Write(string name, string text)
		{
			File.WriteAllText(Path.Combine(folder, name), text);
		}

		string Read(string name)
		{
			return File.ReadAllText(Path.Combine(folder, name));
		}

		bool Exists(string name)
		{
			return File.Exists(Path.Combine(folder, name));
		}

		/// <summary>
		/// Writes name.lst with one script name.sql that holds sql.
		/// </summary>
		void List(string name, string sql)
		{
			// A list holds one script name per line; the tool run for name.lst executes name.sql.
			Write(name + ".lst", name + ".sql\n");
			Write(name + ".sql", sql);
		}

		/// <summary>
		/// The lines that the Excel and Word scripts wrote, once count of them are there.
		/// </summary>
		string[] Calls(int count)
		{
			// The scripts run as separate processes and may finish after Run returns. This polls
			// up to 100 times at 50 ms, then returns whatever lines exist, or an empty array
			// without calls.txt, so the assertion shows any shortfall.
			for (int i = 0; i < 100 && (!Exists("calls.txt") || File.ReadAllLines(Path.Combine(folder, "calls.txt")).Length < count); i++)
				Thread.Sleep(50);
			return Exists("calls.txt") ? File.ReadAllLines(Path.Combine(folder, "calls.txt")) : new string[0];
		}

		static Action<Form> Click(params string[] buttons)
		{
			// Presses the named buttons in order. A missing name fails the cast or the lookup, and
			// Run records that as the test's failure.
			return form =>
			{
				foreach (string button in buttons)
					((Button)form.Controls[button]).PerformClick();
			};
		}

		/// <summary>
		/// Calls Main with args. Each step runs on the open dialog, after the step before it has
		/// returned; a dialog that no step is left for is closed and recorded as unexpected.
		/// </summary>
		void Run(string[] args, params Action<Form>[] steps)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
			// Reads the private text field of MessageBox's nested MessageBoxForm type by
			// reflection, so each box's message can be recorded. If the type or field is absent,
			// this line throws before Main starts.
			FieldInfo messageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			// stepRunning stops a second step from starting while one is posted or still inside a
			// modal call. running ends the watcher thread.
			bool stepRunning = false, running = true;
			Exception failure = null;
			// A WinForms timer ticks only while a message loop runs, that is, while Main is inside
			// ShowDialog or MessageBox.Show, and not while Program waits on the tool.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// The progress window is left out, so it is never closed or treated as the dialog
				// a step acts on.
				List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is abschluss)).ToList();
				// Boxes are recorded as "caption: text", the format the expected messages use, and
				// closed. This happens before the stepRunning check, so a box opened by a running
				// step is still answered.
				foreach (Form box in forms.Where(f => messageText.DeclaringType.IsInstanceOfType(f)))
				{
					messages.Add(box.Text + ": " + messageText.GetValue(box));
					box.Close();
				}
				// The last visible non-box form is the most recently opened dialog.
				Form dialog = forms.LastOrDefault(f => !messageText.DeclaringType.IsInstanceOfType(f));
				if (dialog == null || stepRunning)
					return;
				// With no step left, the dialog is closed, which makes its ShowDialog return
				// Cancel, and the "unexpected" entry makes any Assert.Empty(messages) fail.
				if (queue.Count == 0)
				{
					messages.Add("unexpected: " + dialog.Text);
					dialog.Close();
					return;
				}
				Action<Form> step = queue.Dequeue();
				stepRunning = true;
				// BeginInvoke runs the step after this tick returns. A step that opens a modal box
				// does not block the tick handler, and later ticks can close that box.
				dialog.BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						step(dialog);
					}
					catch (Exception e)
					{
						// The dialog is closed so Main can finish; the exception is rethrown only
						// after cleanup.
						failure = e;
						dialog.Close();
					}
					stepRunning = false;
				});
			};
			// The progress window's items are gone once Program closes it, so this thread
			// snapshots them every 20 ms and keeps the last copy. A snapshot that throws
			// InvalidOperationException while the collections change is skipped and taken again.
			Thread watcher = new Thread(() =>
			{
				while (running)
				{
					try
					{
						// Only a visible window counts, so a silent run leaves windowLines null.
						abschluss window = Application.OpenForms.OfType<abschluss>().FirstOrDefault(f => f.Visible);
						if (window != null)
							windowLines = window.ResultListBox.Items.Cast<object>().Select(o => o.ToString()).ToList();
					}
					catch (InvalidOperationException)
					{
					}
					Thread.Sleep(20);
				}
			});
			timer.Start();
			watcher.Start();
			try
			{
				// args is wrapped in an object array so the whole string array is Main's single
				// parameter. Main runs synchronously on this thread.
				typeof(listauswahl).Assembly.EntryPoint.Invoke(null, new object[] { args });
			}
			finally
			{
				timer.Stop();
				running = false;
				watcher.Join();
				// Forms still open are disposed so the next Run in the same test starts without
				// them.
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					form.Dispose();
			}
			if (failure != null)
				throw failure;
			// Every step must have been used; a dialog that never appeared leaves its step in the
			// queue.
			Assert.Empty(queue);
		}

		/// <summary>
		/// Main's error box in the recorded "caption: text" form; it follows every run that ends
		/// with fehler set.
		/// </summary>
		const string MainError = "Fehler beim Einspielen der SQL-Skripte: Beim Einspielen der SQL-Skripte ist ein Fehler aufgetreten!\nBitte kontaktieren Sie die Support-Hotline im Anschluß an die Installation.";

		[Fact]
		public void AlllstRunsEveryListAndJoinsTheResults()
		{
			List("a", "create table t(x int, y text); insert into t values (1, 'eins'), (2, 'zwei'); select * from t order by x;");
			List("b", "select count(*) as anzahl from t;");
			Run(new[] { "alllst" });
			Assert.Empty(messages);
			// The expected text shows each result file as the caption from -rcap, then a header
			// line, then tab-separated rows.
			Assert.Equal("a\nx\ty\n1\teins\n2\tzwei\n", Read("Results/a.TXT"));
			Assert.Equal("a\nx\ty\n1\teins\n2\tzwei\nb\nanzahl\n2\n", Read("Results/Gesamtergebnis.txt"));
			Assert.True(Exists("Logs/a.LOG") && Exists("Commandlogs/b.LOG"));
			Assert.Equal(new List<string> { "a.sql eingespielt", "b.sql eingespielt" }, windowLines);
			// emadb.db is named after the default database, the -bemadb that
			// InfoRunsTheEditedCommandLine shows.
			Assert.True(File.Exists(Path.Combine(data, "emadb.db")));
			// A tool that first writes more to standard error than a pipe holds still runs to its end.
			File.Delete(Path.Combine(data, "emadb.db"));
			string tool = Directory.CreateDirectory(Path.Combine(data, "mssqlbat")).FullName;
			// The wrapper writes 100000 lines to standard error before running the tool. The run
			// ends only because Program reads standard error alongside standard output; timeout 10
			// bounds the seq command.
			File.WriteAllText(Path.Combine(tool, "mssqlbat.exe"), "#!/bin/sh\ntimeout 10 seq 100000 >&2 && exec " + Stubs + "/mssqlbat/mssqlbat.exe \"$@\"\n");
			Process.Start("chmod", "+x " + tool + "/mssqlbat.exe").WaitForExit();
			Tool("B0001315", data);
			Run(new[] { "alllst" });
			Assert.Empty(messages);
			Assert.Equal("a\nx\ty\n1\teins\n2\tzwei\nb\nanzahl\n2\n", Read("Results/Gesamtergebnis.txt"));
		}

		[Fact]
		public void NamedListsRunInTheGivenOrder()
		{
			List("a", "select 'a1';");
			List("b", "select 'b1';");
			List("c", "select 'c1';");
			// Named lists run in argument order, c before a, and skip the directory scan, so b
			// never runs.
			Run(new[] { "c.lst", "a.lst" });
			Assert.Equal("c\n'c1'\nc1\na\n'a1'\na1\n", Read("Results/Gesamtergebnis.txt"));
			Assert.False(Exists("Results/b.TXT"));
		}

		[Fact]
		public void SilentRunsAllListsWithoutAWindow()
		{
			List("a", "select 1;");
			List("b", "select 2;");
			Run(new[] { "silent" });
			Assert.Empty(messages);
			Assert.Null(windowLines);
			Assert.True(Exists("Results/a.TXT") && Exists("Results/b.TXT") && Exists("Results/Gesamtergebnis.txt"));
		}

		[Fact]
		public void DialogRunsOnlyTheTickedLists()
		{
			List("a", "select 1;");
			List("b", "select 2;");
			List("c", "select 3;");
			// button3 ticks every list, button4 clears them all, and button1 confirms with only
			// b.lst ticked.
			Run(new string[0], form =>
			{
				CheckedListBox lists = (CheckedListBox)form.Controls["checkedListBox1"];
				Click("button3")(form);
				Assert.Equal(3, lists.CheckedItems.Count);
				Click("button4")(form);
				Assert.Empty(lists.CheckedItems);
				lists.SetItemChecked(lists.Items.IndexOf("b.lst"), true);
				Click("button1")(form);
			});
			Assert.Empty(messages);
			Assert.Equal("b\n2\n2\n", Read("Results/Gesamtergebnis.txt"));
			Assert.False(Exists("Results/a.TXT") || Exists("Results/c.TXT"));
		}

		[Fact]
		public void BeendenRunsNothing()
		{
			List("a", "select 1;");
			List("b", "select 2;");
			// Beenden ends the run with no message, because the dialog's wantToEnd suppresses the
			// no-list box.
			Run(new string[0], Click("button2"));
			Assert.Empty(messages);
			Assert.False(Directory.Exists(Path.Combine(folder, "Results")));
		}

		[Fact]
		public void ResultsButtonOpensTheResultsAndNamesTheMissingOnes()
		{
			List("lstdaten", "select 1;");
			List("b", "select 2;");
			Directory.CreateDirectory(Path.Combine(folder, "Results"));
			Write("Results/lstdaten.TXT", "1");
			// Only lstdaten has a result file. Excel gets its backslash-joined path, b.TXT is
			// named in a box with an empty caption, and the second step ends the dialog.
			Run(new string[0], Click("button3", "buttonOpenInExcel"), Click("button2"));
			Assert.Equal(new[] { "excel " + folder + "\\Results\\lstdaten.TXT" }, Calls(1));
			Assert.Equal(new[] { ": Folgende Ergebnisdateien konnten nicht angezeigt werden, weil bisher noch keine zugehörigen Prüfoperationen gelaufen sind: \n\nb.TXT\n" }, messages);
		}

		[Fact]
		public void OverallResultButtonOpensTheFileOrSaysThereIsNone()
		{
			List("a", "select 1;");
			List("b", "select 2;");
			// The first click finds no Gesamtergebnis.txt and reports it; the second step writes
			// the file, so the same button then opens it in Excel.
			Run(new string[0], Click("button5"), form =>
			{
				Directory.CreateDirectory(Path.Combine(folder, "Results"));
				Write("Results/Gesamtergebnis.txt", "1");
				Click("button5")(form);
			}, Click("button2"));
			Assert.Equal(new[] { ": Es liegt derzeit keine Gesamtergebnisdatei vor. \nBitte lassen Sie mindestens eine Prüfoperation laufen." }, messages);
			Assert.Equal(new[] { "excel " + folder + "\\Results\\Gesamtergebnis.txt" }, Calls(1));
		}

		[Fact]
		public void HilfeOpensTheNotesNextToTheProgramInWord()
		{
			List("a", "select 1;");
			List("b", "select 2;");
			Run(new string[0], Click("buttonHilfe"), Click("button2"));
			// The notes document is opened from Application.StartupPath, and its text mentions
			// einmal.txt.
			Assert.Equal(new[] { "winword " + Application.StartupPath + "\\Hinweise_für_SQL-Skripte.doc" }, Calls(1));
			string program = AppDomain.CurrentDomain.BaseDirectory;
			Assert.Contains("einmal.txt", File.ReadAllText(Path.Combine(program, "Hinweise_für_SQL-Skripte.doc")));
		}

		[Fact]
		public void UsageBoxRunsNothing()
		{
			List("a", "select 1;");
			// Each of the four help arguments gives exactly one usage box and runs nothing.
			foreach (string usage in new[] { "-?", "-h", "/?", "/h" })
				Run(new[] { usage });
			Assert.Equal(4, messages.Count(m => m.StartsWith("Parameterinfo: Aufruf:\ndbeinspiel [<name der Liste.lst>]")));
			Assert.Equal(4, messages.Count);
			Assert.False(Exists("Results/a.TXT"));
		}

		[Fact]
		public void HstRunsTheChosenFolderWithItsOptionsOrEndsOnAbbrechen()
		{
			List("a", "select 1;");
			List("b", "select 2;");
			// The current directory is moved to data, so the lists are found only through the
			// folder typed into the dialog.
			Environment.CurrentDirectory = data;
			Run(new[] { "hst" }, form =>
			{
				Button ok = (Button)form.Controls["pbok"];
				// pbok stays disabled until a list folder is entered.
				Assert.False(ok.Enabled);
				form.Controls["eflstpfad"].Text = folder;
				Assert.True(ok.Enabled);
				form.Controls["DatabaseBox"].Text = "andere";
				form.Controls["efoptpar"].Text = "silent -d" + data;
				ok.PerformClick();
			});
			Assert.Empty(messages);
			Assert.True(Exists("Results/Gesamtergebnis.txt"));
			// DatabaseBox's value replaces the default, and the -d from the option string supplies
			// the data path, so andere.db appears in data.
			Assert.True(File.Exists(Path.Combine(data, "andere.db")));
			Directory.Delete(Path.Combine(folder, "Results"), true);
			Run(new[] { "hst" }, Click("pbcancel"));
			Assert.Empty(messages);
			Assert.False(Directory.Exists(Path.Combine(folder, "Results")));
		}

		[Fact]
		public void InfoRunsTheEditedCommandLine()
		{
			List("a", "select 1;");
			string shown = null;
			Run(new[] { "a.lst", "info" }, form =>
			{
				TextBox command = ((CommandInfoForm)form).mssqlbataufruf;
				shown = command.Text;
				// The edited text is split after .exe and run as is, so the changed caption shows
				// up as the result file's first line.
				command.Text = command.Text.Replace("-rcapa", "-rcapgeändert");
				Click("OK")(form);
			});
			Assert.Equal(Stubs + "\\mssqlbat\\mssqlbat.exe -qa.lst -ud_a_emadb -d" + data + " -rResults/a.TXT -lLogs/a.LOG -cCommandlogs/a.LOG -bemadb -rcapa -rfld -o", shown);
			Assert.StartsWith("geändert\n", Read("Results/a.TXT"));
		}

		/// <summary>
		/// Runs a.lst with info and the given options and returns the command line shown.
		/// </summary>
		string CommandLine(params string[] options)
		{
			string shown = null;
			Run(new[] { "a.lst", "info", "silent" }.Concat(options).ToArray(), form =>
			{
				shown = ((CommandInfoForm)form).mssqlbataufruf.Text;
				Click("OK")(form);
			});
			// Cutting at " -q" drops the tool path, leaving only the arguments.
			return shown.Substring(shown.IndexOf(" -q"));
		}

		[Fact]
		public void OptionsShapeTheCommandLine()
		{
			List("a", "select 1;");
			Write("type.ini", "");
			Write("mssql.ini", "");
			Write("mssqlbat.ini", "");
			// db:, -u and -d replace the built values, -x1 is passed on after the built arguments,
			// and type.ini and then mssql.ini are added last.
			Assert.Equal(" -qa.lst -uich -d" + data + " -rResults/a.TXT -lLogs/a.LOG -cCommandlogs/a.LOG -banders -rcapa -rfld -o -x1 -ttype.ini -imssql.ini",
				CommandLine("db:anders", "-uich", "-d" + data, "-x1"));
			File.Delete(Path.Combine(folder, "mssql.ini"));
			// An explicit -t or -i is passed on and stops the automatic type.ini or ini lookup.
			Assert.EndsWith(" -o -tmein.ini -ianders.ini", CommandLine("-tmein.ini", "-ianders.ini"));
			// Without mssql.ini, mssqlbat.ini is taken.
			Assert.EndsWith(" -o -ttype.ini -imssqlbat.ini", CommandLine());
			File.WriteAllText(Path.Combine(data, "mssql.ini"), "");
			// -i[datenpfad] itself is not passed on; it makes the lookup use data joined with this
			// platform's separator.
			Assert.EndsWith(" -o -ttype.ini -i" + data + "/mssql.ini", CommandLine("-i[datenpfad]"));
			Assert.Empty(messages);
		}

		[Fact]
		public void ToolFailureStopsTheRun()
		{
			// a.lst runs a1.sql and then a2.sql, which fails, so only a1's line reaches the window
			// and b never runs.
			Write("a.lst", "a1.sql\na2.sql\n");
			Write("a1.sql", "select 'vorher';");
			Write("a2.sql", "select * from fehlt;");
			List("b", "select 2;");
			Run(new[] { "alllst" });
			string error = "mssqlbat: a2.sql: Parse error near line 1: no such table: fehlt";
			Assert.Equal(new[] { "mssqlbat.exe: " + error, MainError }, messages);
			// dbeinspiel.log holds the first standard-error line, the same text shown in the
			// tool's box.
			Assert.Equal(error, Read("dbeinspiel.log"));
			Assert.Equal(new List<string> { "a1.sql eingespielt" }, windowLines);
			Assert.False(Exists("Results/b.TXT") || Exists("Results/Gesamtergebnis.txt"));
		}

		[Fact]
		public void MissingDataPathIsReported()
		{
			List("a", "select 1;");
			List("b", "select 2;");
			// A database other than the default, given without -d, has no data path, with or
			// without named lists. Deleting the Data value later removes the default one as well.
			Run(new[] { "alllst", "db:anders" });
			Run(new[] { "a.lst", "db:anders" });
			Registry.LocalMachine.CreateSubKey(Components + "K0000128").DeleteValue("Data");
			Run(new[] { "alllst" });
			string warning = "Fehler: Der Datenpfad konnte nicht gefunden werden";
			// Each run shows the warning and then Main's error, but no no-list box, because
			// wantToEnd is set.
			Assert.Equal(new[] { warning, MainError, warning, MainError, warning, MainError }, messages);
			Assert.False(Directory.Exists(Path.Combine(folder, "Results")));
		}

		[Fact]
		public void ToolPathComesFromEitherRegistryKey()
		{
			List("a", "select 1;");
			Registry.LocalMachine.DeleteSubKeyTree(Components + "B0001315");
			Tool("IT000030");
			Run(new[] { "silent" });
			Assert.True(Exists("Results/a.TXT"));
			Registry.LocalMachine.DeleteSubKeyTree(Components + "IT000030");
			// With both keys gone, the path box appears. Process.Start then fails into the outer
			// catch, whose "Fehler" box leaves fehler false, so Main adds nothing.
			Run(new[] { "silent" });
			Assert.Equal(2, messages.Count);
			Assert.Equal("Fehler: Pfad Dbmstools konnte nicht gefunden werden", messages[0]);
			Assert.StartsWith("Fehler: ", messages[1]);
		}

		[Fact]
		public void EinmalTxtDeletesTheListsOfASuccessfulRun()
		{
			List("a", "select 1;");
			List("b", "select 2;");
			Write("einmal.txt", "");
			Run(new[] { "silent" });
			// einmal.txt removes only the processed lists, not their scripts, after a successful
			// run.
			Assert.False(Exists("a.lst") || Exists("b.lst"));
			Assert.True(Exists("a.sql") && Exists("Results/Gesamtergebnis.txt"));
		}

		[Fact]
		public void NoListIsReported()
		{
			// alllst with no list files still reaches the no-list box, since the data path exists
			// and wantToEnd stays false.
			Run(new[] { "alllst" });
			Assert.Equal(new[] { "Fehler: Es wurde keine Liste als Parameter mitgegeben und es konnte\nkonnte auch keine Liste im aktuellen Verzeichnis gefunden werden." }, messages);
		}
	}
}

/*
 * Gives static access to the configuration component named by ID. The component is fetched once
 * through a ConfigDBApplication run and cached in a static field for all later property reads.
 * Only DataPath turns failures into an empty string, which StartProgramm treats as a missing data
 * path; the other paths let exceptions through.
 */
using Torderel.ConfigDB;

namespace configdbnamespace {
	// Dies ist eine Shortcut-Klasse mit generischen, statischen Elementen für die Komponente K0000128.

	public class ConfigDB {

		// ID der Komponente als Konstante.

		/// <summary>
		/// ID der Komponente als Konstante.
		/// </summary>
		public static readonly string ID = "K0000128";

		// Variable für die Komponente

		private static IConfigComponent _configComponent = null;

		// Konstruktor

		/// <summary>
		/// Standardkonstruktur.
		/// </summary>
		protected ConfigDB() {
		}
		/// <summary>
		/// Liefert die Komponente.
		/// </summary>
		private static IConfigComponent GetComponent() {
			// The callback passed to Run is what fills the cache; if it never runs, this returns
			// null and the next call tries again.
			if (_configComponent == null) {
				ConfigDBApplication ca = new ConfigDBApplication();
				ca.Run(new ApplicationRunHandler(delegate(IConfigDBManager cdbManager)
				{
					// ConfigDBManager verwenden, um die Komponente zu holen
					_configComponent = cdbManager.ConfigDB.GetComponent(ID);
				}));
			}
			return _configComponent;
		}
		// Typisierte Elemente

		/// <summary>
		/// Datenpfad
		/// </summary>
		public static string DataPath {
			get {
				// Any failure in the chain, including a null component, gives an empty string.
				try {
					return GetComponent().GetDataCategory("Data").GetActiveDirectory().Path;
				} catch {
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// Konfigurationspfad mit allen Unterverzeichnissen.
		/// </summary>
		public static string ConfigPath {
			get {
				return GetComponent().ConfigPath;
			}
		}
		/// <summary>
		/// Programmpfad mit allen Unterverzeichnissen.
		/// </summary>
		public static string ProgPath {
			get {
				return GetComponent().ProgPath;
			}
		}
		/// <summary>
		/// Logpfad mit allen Unterverzeichnissen.
		/// </summary>
		public static string LogPath {
			get {
				return GetComponent().LogPath;
			}
		}
	}
}

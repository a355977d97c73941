/*
 * Stand-in for the configuration component library Torderel.ConfigDB, which can't be had here. It
 * holds only what configdbnamespace.ConfigDB calls. A component is read from the registry key
 * HKLM\Software\CynoTro\Components\<id>: the string values ConfigPath, ProgPath and LogPath, and
 * one value per data category, named after it (e.g. Data), that holds the category's active
 * directory. A component that is not there gives null.
 */
using Microsoft.Win32;

namespace Torderel.ConfigDB
{
	public delegate void ApplicationRunHandler(IConfigDBManager cdbManager);

	public interface IConfigDBManager
	{
		ConfigDatabase ConfigDB { get; }
	}

	public interface IConfigComponent
	{
		string ConfigPath { get; }
		string ProgPath { get; }
		string LogPath { get; }
		DataCategory GetDataCategory(string name);
	}

	/// <summary>
	/// Runs the handler with itself as the manager.
	/// </summary>
	public class ConfigDBApplication : IConfigDBManager
	{
		public ConfigDatabase ConfigDB
		{
			get { return new ConfigDatabase(); }
		}

		public void Run(ApplicationRunHandler handler)
		{
			handler(this);
		}
	}

	public class ConfigDatabase
	{
		public IConfigComponent GetComponent(string id)
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\CynoTro\\Components\\" + id);
			return key == null ? null : new ConfigComponent(key);
		}
	}

	/// <summary>
	/// Reads its values at each call, so a changed registry is seen by a cached component.
	/// </summary>
	class ConfigComponent : IConfigComponent
	{
		private RegistryKey key;

		public ConfigComponent(RegistryKey key)
		{
			this.key = key;
		}

		public string ConfigPath { get { return (string)key.GetValue("ConfigPath"); } }
		public string ProgPath { get { return (string)key.GetValue("ProgPath"); } }
		public string LogPath { get { return (string)key.GetValue("LogPath"); } }

		public DataCategory GetDataCategory(string name)
		{
			return new DataCategory((string)key.GetValue(name));
		}
	}

	public class DataCategory
	{
		private string activeDirectory;

		public DataCategory(string activeDirectory)
		{
			this.activeDirectory = activeDirectory;
		}

		public DataDirectory GetActiveDirectory()
		{
			return new DataDirectory { Path = activeDirectory };
		}
	}

	public class DataDirectory
	{
		public string Path;
	}
}

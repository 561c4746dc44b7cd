/*
 * Reads the executable's appSettings into a sorted dictionary and keeps the opened Configuration
 * object, so later edits and saves act on the same object. LoadConfiguration must run before any
 * other member, since it is the only place config is assigned.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Collections.Specialized;

namespace Smis.Core
{
	/// <summary>
	/// 本地配置参数的访问器
	/// </summary>
	public class LocalConfigurationAccessor
	{
		private Configuration config;

		/// <summary>
		/// 从本地加载配置参数并返回
		/// </summary>
		/// <returns>读取的本地配置参数键对列表</returns>
		public SortedList<string, string> LoadConfiguration()
		{
			SortedList<string, string> result = new SortedList<string, string>();			
			config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None); //打开可执行程序的配置文件
            //读取配置参数
			string[] kn = config.AppSettings.Settings.AllKeys; 
			KeyValueConfigurationCollection nvc = config.AppSettings.Settings;
			for (int i = 0; i < nvc.Count; i++)
			{
				// kn and nvc come from the same settings collection, so index i pairs each key
				// with its own value.
				result.Add(kn[i], nvc[kn[i]].Value);
			}
			return result;
		}

        /// <summary>
        ///  将读取的本地配置参数重新保存到本地
        /// </summary>
		public void SaveConfiguration()
		{
			config.Save(ConfigurationSaveMode.Full); 
		}

		/// <summary>
		/// 本地修改单个配置参数
		/// </summary>
		/// <param name="key">待修改的配置参数的Key值</param>
		/// <param name="value">待修改的配置参数的新值</param>
		public void ModifyConfiguration(string key, string value)
		{
            try
            { 
			    // Removing first makes the following Add store only the new value instead of
			    // joining it to the existing entry; a key that was not present is simply added.
			    config.AppSettings.Settings.Remove(key);
			    config.AppSettings.Settings.Add(key, value);
            }
            catch
            { }
		}

		/// <summary>
		/// 增加新的配置参数
		/// </summary>
		/// <param name="key">配置参数Key值</param>
		/// <param name="value">配置参数的值</param>
		public void AddConfiguration(string key, string value)
		{
            try
            {
                config.AppSettings.Settings.Add(key, value);
            }
            catch
            { }
		}
	}
}

/*
 * Merges two key/value sources behind one indexer: settings read from the program's configuration
 * file at construction, and station settings loaded from a database through an injected
 * IDbConfigurationAccessor. Lookups try the local set first and fall back to the database set,
 * returning an empty string when neither holds the key. The database set stays null until
 * DbAccessor is assigned and LoadDbConfiguration runs, which queries with the station code derived
 * in the constructor.
 */
using System;
using System.Collections.Generic;
using Smis.Common;

namespace Smis.Core
{
	/// <summary>
	/// SMIS中使用的全局配置参数，主要有两部分：1) 客户端本地（本工作站）特有的参数； 2) 系统数据库中存储的配置参数
	/// </summary>
	public class SmisConfiguration
	{
        //本地配置参数
		private SortedList<string, string> localData;
        //数据库中存储的配置参数
		private SortedList<string, string> dbData;
        //当前工作站
		private string zmlm;
        //本地配置参数的访问器
		private LocalConfigurationAccessor localAccessor;
        //数据库中存储的配置参数
		private IDbConfigurationAccessor dbAccessor;

		public SmisConfiguration()
		{
			dbData = null; //数据库中的配置参数，需要在使用时动态加载
			localAccessor = new LocalConfigurationAccessor(); //初始化加载全局参数
			localData = localAccessor.LoadConfiguration();
			// Example: StationCode "A01" gives "A01,ALL"; if StationCode is absent, the lookup
			// reaches the still-null dbData, the catch returns an empty string, and the result is
			// ",ALL".
			zmlm = this["StationCode"] + ",ALL"; //将StationCode中配置的值作为当前工作站的代码
		}

		/// <summary>
		/// 索引器，使用配置参数的类型串查询配置参数的值
		/// </summary>
		/// <param name="csdm"></param>
		public string this[string csdm]
		{
			get
			{
                try
                { 
				    if (localData.ContainsKey(csdm))
					    return localData[csdm];
				    // Before LoadDbConfiguration runs, or if the accessor returned null, this
				    // throws, and the catch turns the failure into an empty string.
				    if (dbData.ContainsKey(csdm))
					    return dbData[csdm];
				    return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
			}
			set
			{
                try
                { 
				    // Local keys are changed in the accessor's in-memory configuration and reach
				    // disk only after SaveConfiguration. Database keys are changed only in memory
				    // and are not written back; SaveDbConfiguration does that. If dbData is still
				    // null, the assignment is silently dropped.
				    if (localData.ContainsKey(csdm))
				    {
                        //在本地配置文件修改配置参数，将会影响下一次程序的启动			
					    localAccessor.ModifyConfiguration(csdm, value);
					    localData[csdm] = value;
				    }
				    else if (dbData.ContainsKey(csdm))
					    dbData[csdm] = value; //动态修改数据库中的配置参数
				    else
					    dbData.Add(csdm, value); //动态添加数据库中的配置参数
                }
                catch
                { }
			}
		}

		/// <summary>
		/// 指定读取真是配置数据库的访问器
		/// </summary>
		public IDbConfigurationAccessor DbAccessor
		{
			set { dbAccessor = value; }
		}

		/// <summary>
		/// 获取当前工作站 代码
		/// </summary>
		public string CurStation
		{
			get { return zmlm; }
		}

		/// <summary>
		/// 获取客户端平台中配置参数的Key值
		/// </summary>
		public IList<string> LocalConfigurationKeys
		{
			get { return localData.Keys; }
		}

		/// <summary>
		/// 获取数据库中存储的配置参数的Key值
		/// </summary>
		public IList<string> DbConfigurationKeys
		{
			// Requires LoadDbConfiguration to have run so that dbData is set.
			get { return dbData.Keys; }
		}

        /// <summary>
        /// 从数据库中加载配置参数
        /// </summary>
		public void LoadDbConfiguration()
		{
			if (dbAccessor == null)
			{
				throw new Exception("加载全局配置参数时未指定数据库配置访问者！");
			}
			dbData = dbAccessor.LoadConfiguration(zmlm);
		}

        /// <summary>
        /// 将配置参数保存保存到数据库中
        /// </summary>
        /// <param name="stationCode">工作站代码</param>
        /// <param name="key">配置参数的Key值</param>
        /// <param name="value">配置参数的值</param>
		public void SaveDbConfiguration(string stationCode, string key, string value)
		{
			if (dbAccessor == null)
			{
				throw new Exception("加载全局配置参数时未指定数据库配置访问者！");
			}
			// Writes straight through the accessor without updating dbData, and the accessor's
			// success flag is ignored.
			dbAccessor.SaveDBConfiguration(stationCode, key, value);
		}

		/// <summary>
		/// 保存配置参数到本地
		/// </summary>
		public void SaveConfiguration()
		{
			localAccessor.SaveConfiguration();
		}

		/// <summary>
		/// 从本地重新加载最新配置参数
		/// </summary>
		public void ReloadLocalConfiguration()
		{
			localData = localAccessor.LoadConfiguration();
		}

		/// <summary>
		/// 在程序执行过程中增加新的本地配置参数，减少重启停机时间
		/// </summary>
		/// <param name="key">配置参数的Key值</param>
		/// <param name="value">配置参数的值</param>
		public void AddLocalConfiguration(string key, string value)
		{
			// The key goes into localData first, so a duplicate key throws ArgumentException
			// before the configuration object is touched.
			localData.Add(key, value);
			localAccessor.AddConfiguration(key, value);
		}

		/// <summary>
		/// 在程序执行过程中修改本地配置参数，减少重启停机时间
		/// </summary>
		/// <param name="key">配置参数的Key值</param>
		/// <param name="value">配置参数的新值</param>
		public void ModifyLocalConfiguration(string key, string value)
		{
			localAccessor.ModifyConfiguration(key, value);
			// Indexer assignment adds the key to localData when it is missing, unlike
			// AddLocalConfiguration, which rejects duplicates.
			localData[key] = value;
		}
	}
}

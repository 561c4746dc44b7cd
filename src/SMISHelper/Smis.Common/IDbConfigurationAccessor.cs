using System.Collections.Generic;

namespace Smis.Core
{
	/// <summary>
	/// 读写数据库的配置参数接口
	/// </summary>
	public interface IDbConfigurationAccessor
	{		
		/// <summary>
		/// 读取数据库中配置参数数据
		/// </summary>
		/// <returns>成功返回加载的数据，失败返回null</returns>
		SortedList<string, string> LoadConfiguration(string zmlm); //读取工作站的配置参数
		/// <summary>
		/// The station code is passed through as given; SmisConfiguration forwards its caller's
		/// value unchanged.
		/// </summary>
		bool SaveDBConfiguration(string zmlm, string key, string value); //保存或添加工作站的配置参数
	}

}

using System.Data;

namespace Smis.Core
{
    /// <summary>
    /// 字典检索器接口，定义最通用的字典检索器
    /// </summary>
    public interface IDictionarySearcher
    {
        /// <summary>
        /// 获取指定字典条目的细节
        /// </summary>
        /// <param name="name">字典名称</param>
        /// <param name="key">字典对应的编码</param>
        /// <returns>字典条目所有详细的信息，对应字典表的DataRow</returns>
        DataRow Get(string name, string key);

        /// <summary>
        /// 获取相关匹配字典的字典条目
        /// </summary>
        /// <param name="name">字典名称</param>
        /// <param name="key">字典对应的编码</param>
        /// <returns>匹配的字典条目</returns>
        DataRow[] Find(string name, string key);

        /// <summary>
        /// 获取指定字典条目的显示内容（通常是名称）
        /// </summary>
        /// <param name="row">字典条目详细信息</param>
        /// <returns>字典条目的显示内容</returns>
        string Text(DataRow row);
    }
}

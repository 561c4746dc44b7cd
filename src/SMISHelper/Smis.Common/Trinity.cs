namespace Smis.Common
{
    /// <summary>
    /// 查询条件，由条件的Key值和对应的值组成
    /// </summary>
    public class Trinity
    {
        /// <summary>
        /// 查询条件的Key值
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 查询条件的值
        /// </summary>
        public string Value { get; set; }
    }
}

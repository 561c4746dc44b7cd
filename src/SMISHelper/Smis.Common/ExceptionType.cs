namespace Smis.Common
{
    /// <summary>
    /// 日志记录的异常类型
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>
        /// 一般信息
        /// </summary>
        Normal
    }
}

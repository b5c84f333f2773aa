using System.Collections.Generic;

namespace LiveUpdater
{
    /// <summary>
    /// 启动参数
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// 更新包(zip)完整路径
        /// </summary>
        public static string ZipFile;

        /// <summary>
        /// 应用程序文件夹(更新包解压到此处)
        /// </summary>
        public static string DirPath;

        /// <summary>
        /// 保存启动参数, 缺少的键其值为null
        /// </summary>
        /// <param name="args">启动参数(键, 值)</param>
        public static void SetConstant(Dictionary<string, string> args)
        {
            // A missing key sets the field to null, replacing any earlier value; a null args
            // throws.
            args.TryGetValue("ZipFile", out ZipFile);
            args.TryGetValue("DirPath", out DirPath);
        }
    }
}

/*
 * Wraps the zip library's extraction so that any exception becomes a false result instead of
 * reaching callers.
 */
using System;

namespace LiveUpdater
{
    public class Zip
    {
        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="zipFile">zip压缩包完整路径</param>
        /// <param name="dirPath">目标文件夹(绝对路径, 若目标文件夹不存在将自动创建)</param>
        /// <returns></returns>
        public static bool Uncompress(string zipFile, string dirPath)
        {
            try
            {
                SystemEx.ICEZipLib.ZipHelper zipHelper = new SystemEx.ICEZipLib.ZipHelper();
                return zipHelper.Extract(zipFile, "", dirPath);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="zipFile">zip压缩包完整路径</param>
        /// <returns></returns>
        public static bool Uncompress(string zipFile)
        {
            try
            {
                // The target folder is the path up to its last dot, e.g. C:\a\Pkg.zip extracts to
                // C:\a\Pkg. A path with no dot makes Substring throw, so the method returns false.
                string dirPath = zipFile.Substring(0, zipFile.LastIndexOf("."));
                SystemEx.ICEZipLib.ZipHelper zipHelper = new SystemEx.ICEZipLib.ZipHelper();
                return zipHelper.Extract(zipFile, "", dirPath);
            }
            catch
            {
                return false;
            }
        }
    }
}

// SystemEx.ICEZipLib 的替代实现(stand-in)：解压交给 SharpZipLib 的 FastZip
using ICSharpCode.SharpZipLib.Zip;

namespace SystemEx.ICEZipLib
{
    public class ZipHelper
    {
        /// <summary>
        /// 解压缩全部文件(含子文件夹)到目标文件夹, 覆盖已有文件
        /// </summary>
        /// <param name="zipFile">zip压缩包完整路径</param>
        /// <param name="password">密码(空则无密码)</param>
        /// <param name="dirPath">目标文件夹(不存在将自动创建)</param>
        /// <returns></returns>
        public bool Extract(string zipFile, string password, string dirPath)
        {
            FastZip fastZip = new FastZip();
            fastZip.Password = password;
            fastZip.ExtractZip(zipFile, dirPath, null);
            return true;
        }
    }
}

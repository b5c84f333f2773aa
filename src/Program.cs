/*
 * Entry point of the updater. It first extracts the update package from the user's Documents
 * folder. When exactly one argument is given, it decodes that argument into key/value settings and
 * then either starts the main form or brings an already running copy to the front.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace LiveUpdater
{
    static class Updater
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Unicode)]
        static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        const int SW_SHOWNORMAL = 1;

        [STAThread]
        static void Main(string[] args)
        {
            
            // The result is ignored because Uncompress catches its own failures, so startup
            // continues even when the package is missing or broken.
            Zip.Uncompress(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Telveria", "Telveria Cal", "Update", "UpdatePackageInfo.zip"));
            // With no argument or more than one, Main returns without showing any window.
            if (args.Length == 1)
            {
                if (args.Length == 1)
                {
                    String paraStr = args[0];
                    // The argument is Base64 of a query-like string such as a=1&b=2, decoded with
                    // the system default code page.
                    Byte[] paraBytes = Convert.FromBase64String(paraStr);
                    paraStr = System.Text.Encoding.Default.GetString(paraBytes);
                    // Splitting on both separators gives alternating keys and values, e.g.
                    // a,1,b,2. An odd count makes paraArray[i + 1] throw, and a repeated key makes
                    // Add throw.
                    string[] paraArray = paraStr.Split('&', '=');
                    Dictionary<string, string> objargs = new Dictionary<string, string>();
                    for (int i = 0; i < paraArray.Length; i += 2)
                    {
                        objargs.Add(paraArray[i], paraArray[i + 1]);
                    }
                    Constant.SetConstant(objargs);
                }
                var instance = RunningInstance();
                if (instance == null)
                {
                    Application.Run(new UpdaterMain());
                }
                else
                {
                    HandleRunningInstance(instance);
                }
            }
        }
        //首先将可执行文件的名称保存下来 
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName); //获取指定进程名的所有运行的进程
            //遍历正在有相同名字运行的所有进程 
            foreach (Process process in processes)
            {
                //如果进程ID和当前运行的不同，而文件路径相同，则可以断定，这个进程就是从当前程序运行而启动的 
                if (process.Id != current.Id)
                {
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") ==
                       current.MainModule.FileName)
                    {
                        return process;                                          //如果是，则将进程返回 
                    }
                }
            }
            return null; //否则返回Null 
        }

        public static void HandleRunningInstance(Process instance)
        {
            // SW_SHOWNORMAL restores the window if it is minimized before it is raised.
            ShowWindowAsync(instance.MainWindowHandle, SW_SHOWNORMAL);              //显示 
            SetForegroundWindow(instance.MainWindowHandle);                       //将其窗口调至最前面 
        } 
    }
}

/*
 * Entry point that chooses between update mode and install mode. It allows one instance, requires
 * a 64-bit OS and a reachable server, then fills the Global product settings from the arguments.
 * Three arguments (type, version, module) or an "UPDATE" argument lead to a version check against
 * the server's update XML, which opens FrmUpdate only when the server version is newer. Otherwise
 * the install form FrmSetup runs.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace AutoSetup
{
    /// <summary>
    /// 应用程序的主入口点。
    /// </summary>
    static class Program
    {
        #region 判断是否已经运行
        //程序运行期间一直持有，以免被回收
        static Mutex mutex;

        /// <summary>
        /// 判断当前程序是否已经运行
        /// </summary>
        public static bool IsRunningProcessByMutex()
        {
            bool createdNew;
            // Tries to create a mutex named after the application's product name and own it at
            // once. createdNew comes back false when another process already holds that name.
            mutex = new Mutex(true, Application.ProductName, out createdNew);
            // The mutex stays referenced in the static field for the life of the process, so the
            // first instance keeps the name.
            return !createdNew;
        }
        #endregion

        /// <summary>
        /// [更新程序]
        /// 启动参数：产品类型 产品版本 模块
        /// 
        /// [安装程序]
        /// 无启动参数
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //判断程序是否已经运行
            if (IsRunningProcessByMutex())
            {
                // A second instance exits before any other checks run.
                MessageBox.Show("应用程序已经运行，请检查！", Global.strMessage);
                Environment.Exit(0);
            }

            //判断是32位操作系统
            if (!Environment.Is64BitOperatingSystem)
            {
                // Three arguments mean the process was started as the update checker, so the
                // message names that mode.
                if (args.Length == 3)
                {
                    MessageBox.Show("检查更新程序并不支持32位操作系统，请检查！", Global.strMessage);
                }
                else
                {
                    MessageBox.Show("自动安装程序并不支持32位操作系统，请检查！", Global.strMessage);
                }

                Environment.Exit(0);
            }

            //判断服务器网络
            if (!Function.IsAccessible(Global.strServer))
            {
                // IsAccessible has already shown the exception text, so the user sees two messages
                // before exit.
                MessageBox.Show("未检测到网络，请检查！", Global.strMessage);
                Environment.Exit(0);
            }

            //初始化参数
            if (args.Length == 3)
            {
                // Update mode takes the arguments as given. The type is not upper-cased here, but
                // the product checks below compare with ToUpper.
                Global.strType = args[0];
                Global.strVersion = args[1];
                Global.strModule = args[2];
            }
            else
            {
                // Install mode defaults to the finance product with no version and module "1111".
                Global.strType = "ACC";
                Global.strVersion = "";
                Global.strModule = "1111";

                // A first argument other than the three known types, e.g. "UPDATE", leaves the
                // type as ACC.
                if (args.Length > 0)
                {
                    if (args[0].ToUpper() == "ACC")
                    {
                        Global.strType = "ACC";
                    }
                    else if (args[0].ToUpper() == "JXC")
                    {
                        Global.strType = "JXC";
                    }
                    else if (args[0].ToUpper() == "BMS")
                    {
                        Global.strType = "BMS";
                    }
                    else
                    {
                        Global.strType = "ACC";
                    }
                }

                //参数处理
                if (args != null)
                {
                    foreach (string str in args)
                    {
                        // An "UPDATE" argument in any letter case turns on the version check
                        // below, even without three arguments.
                        if (str.ToUpper() == "UPDATE") { Global.isUpdateNow = true; }     //自动更新
                    }
                }
            }

            //判断产品类型
            if (Global.strType.ToUpper() == "ACC")
            {
                // Sets the same product globals that FrmSetup's selection handler sets, but with
                // fixed display names. A type outside the three leaves them unset.
                Global.strMessage = "商易财务软件";
                Global.strXML = Global.strServer + "/download/acc_update.xml";
                Global.strProductCode = "{6D7CCFD5-2ADB-4658-9BBC-BEF6B6DB208E}";
                Global.strFileExtensionName = "acf";
            }
            else if (Global.strType.ToUpper() == "JXC")
            {
                Global.strMessage = "商易进销存";
                Global.strXML = Global.strServer + "/download/jxc_update.xml";
                Global.strProductCode = "{321A1FEC-85FA-4E36-828B-D8834E362C23}";
                Global.strFileExtensionName = "ebf";
            }
            else if (Global.strType.ToUpper() == "BMS")
            {
                Global.strMessage = "商易票据软件";
                Global.strXML = Global.strServer + "/download/bms_update.xml";
                Global.strProductCode = "{5AB61751-3D14-409D-B042-8629E99EDF9E}";
                Global.strFileExtensionName = "pjf";
            }

            //检查更新
            if (args.Length == 3 || Global.isUpdateNow)
            {
                //最新版本号
                string strVersion = Function.getXMLValue(Global.strXML, "update", "versionName");

                //ACC V9.1.1888  vs ACC V9.2：按数字比较“V”后的版本号，不是版本号时按文本比较
                Version newVersion, oldVersion;
                // Compares the text after the last 'V' as numeric versions. For example, "ACC
                // V9.2" against "ACC V9.1.1888" compares 9.2 with 9.1.1888, which is newer. When
                // either side fails to parse, such as an empty current version, it falls back to
                // ordinal-culture string comparison, where any non-empty server text sorts after
                // "".
                bool isNewer = Version.TryParse(strVersion.Substring(strVersion.LastIndexOf('V') + 1), out newVersion)
                    && Version.TryParse(Global.strVersion.Substring(Global.strVersion.LastIndexOf('V') + 1), out oldVersion)
                    ? newVersion > oldVersion : strVersion.CompareTo(Global.strVersion) > 0;
                if (isNewer)
                {
                    //检查更新
                    Application.Run(new FrmUpdate());
                }
                else
                {
                    //检查更新
                    MessageBox.Show("当前已经是最新版本！", Global.strMessage);
                    // No message loop has started, so Main simply returns after this.
                    Application.Exit();
                }
            }
            else
            {
                //自动安装
                Application.Run(new FrmSetup());
            }
        }
    }
}

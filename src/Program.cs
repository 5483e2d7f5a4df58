using System;
using System.Windows.Forms;

namespace AutoSetup
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] param)
        {
            if (param.Length > 0)
            {
                if (param[0].ToUpper() == "ACC")
                {
                    Global.strType = "ACC";
                }
                else if (param[0].ToUpper() == "JXC")
                {
                    Global.strType = "JXC";
                }
                else if (param[0].ToUpper() == "BMS")
                {
                    Global.strType = "BMS";
                }
                else
                {
                    Global.strType = "ACC";
                }
            }

            //参数处理
            if (param != null)
            {
                foreach (string str in param)
                {
                    if (str.ToUpper() == "UPDATE") { Global.isUpdateNow = true; }     //自动更新
                }
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmSetup());
        }
    }
}

using System.Windows.Forms;

namespace AutoSetup
{
    class Global
    {
        public static string strGroup = "示例财务产品";
        public static string strLogo = "示例";

        public static string strType = "ACC";
        public static string strMessage = "";
        public static string strXML = "";
        public static string strAddress = "";
        public static string strID = "";
        public static string strBuild = "";
        public static string strProductCode = "";//检查软件是否已经安装
        public static string strFileExtensionName = "";//查询文件扩展名
        public static bool isUpdateNow = false;
    }
}

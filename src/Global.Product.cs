using System;

namespace AutoSetup
{
    public static partial class Global
    {
        #region Member Variables
        /// <summary>产品类型</summary>
        public static string strType = "ACC";
        /// <summary>产品版本</summary>
        public static string strVersion = "";
        /// <summary>模块</summary>
        public static string strModule = "1111";
        /// <summary>下载服务器（环境变量 AUTOSETUP_SERVER）</summary>
        public static string strServer = Environment.GetEnvironmentVariable("AUTOSETUP_SERVER") ?? "https://www.brirarex.example";
        /// <summary>升级文件</summary>
        public static string strXML = strServer + "/download/acc_update.xml";
        /// <summary>产品ID</summary>
        public static string strProductCode = "{6D7CCFD5-2ADB-4658-9BBC-BEF6B6DB208E}";
        /// <summary>文件类型</summary>
        public static string strFileExtensionName = "acf";

        /// <summary>商标</summary>
        public static string strLogo = "pelneren";
        /// <summary>产品组</summary>
        public static string strGroup = "商易软件";
        /// <summary>产品名称</summary>
        public static string strMessage = "商易财务软件";
        /// <summary>公司名称</summary>
        public static string strCompany = "青岛商易软件开发有限公司";
        /// <summary>主页</summary>
        public static string strHomePage = "https://www.BriraRex.example";
        /// <summary>论坛</summary>
        public static string strBBS = "https://bbs.BriraRex.example";
        /// <summary>在线客服</summary>
        public static string strWPA = "https://wpa.qq.com/msgrd?v=3&uin=000000000&site=qq&menu=yes";
        #endregion
    }
}

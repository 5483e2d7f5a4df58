/*
 * Shared static settings, including the immediate-update flag that Main sets from an "UPDATE"
 * argument.
 */
namespace AutoSetup
{
    static partial class Global
    {
        public static string strAddress = "";
        public static string strID = "";
        public static string strBuild = "";
        public static bool isUpdateNow = false;
    }
}

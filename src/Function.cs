/*
 * Static helpers used by the install form and Main: reading a value from an XML file or URL,
 * running a shell command and capturing its output, reading file-association commands from the
 * registry, and picking a target drive. It also downloads a file with progress shown on a label
 * and bar, probes a URL with a HEAD request, asks Windows Installer for product info, stops a
 * product's processes by name, and maps module codes to edition names. Most helpers turn failures
 * into an empty string or false instead of throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace AutoSetup
{
    class Function
    {
        #region get value from xml
        //get value from xml
        public static string getXMLValue(string filename, string root, string key)
        {
            // Sets the process-wide TLS versions before XmlDocument.Load, because filename may be
            // an https URL such as the server's update XML.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            XmlTextReader textReader = new XmlTextReader(filename);
            // Refuses documents that carry a DTD, so loading fails into the catch and returns an
            // empty string.
            textReader.DtdProcessing = DtdProcessing.Prohibit;

            try
            {
                //新建XML档案
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(textReader);
                // Builds an absolute XPath from the two names. For example, ("update", "url")
                // selects the url element under the root update element.
                XmlNode xmlNode = xmlDocument.SelectSingleNode("/" + root + "/" + key);

                // A missing node makes xmlNode null, so InnerText throws and the catch returns an
                // empty string. Callers therefore see "" for a missing node, a bad document and an
                // unreachable address alike.
                return xmlNode.InnerText;
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                // Closes the reader on every path, including after a return inside try.
                textReader.Close();
            }
        }
        #endregion

        #region create process
        /// <summary>
        /// 执行CMD命令
        /// </summary>
        /// <param name="cmd"></param>
        public static string runCommand(string cmd)
        {
            //实例一个Process类，启动一个独立进程  
            Process p = new Process();

            //Process类有一个StartInfo属性  
            //设定程序名  
            p.StartInfo.FileName = "cmd.exe";

            //设定程式执行参数  
            p.StartInfo.Arguments = "/c " + cmd;

            //关闭Shell的使用  
            p.StartInfo.UseShellExecute = false;

            //重新定向输入   
            p.StartInfo.RedirectStandardInput = true;

            //重新定向标准输出   
            p.StartInfo.RedirectStandardOutput = true;

            //重新定向错误输出
            p.StartInfo.RedirectStandardError = true;

            //隐藏窗口
            p.StartInfo.CreateNoWindow = true;

            // Collects the standard output lines. This text is the method's result, and callers
            // treat empty as success.
            StringBuilder strOutput = new StringBuilder();

            try
            {
                // Errors from starting the process, such as a missing cmd.exe, go to the catch,
                // and their message becomes the result.
                p.Start();
                // Error output is read asynchronously so the child cannot block on a full stderr
                // buffer. No handler collects it here, so only standard output reaches the result.
                p.BeginErrorReadLine();//读取错误输出，以免其缓冲区写满
                StreamReader reader = p.StandardOutput;//截取输出流  
                string line = "";
                // ReadLine returns null only once the child closes its output, so the loop ends
                // when the command finishes writing.
                while ((line = reader.ReadLine()) != null)
                {
                    //获取cmd窗口的输出信息
                    strOutput.AppendLine(line);
                }
                // Waits for the process to exit after its output ends, so the call returns only
                // once the command has fully completed.
                p.WaitForExit();
                p.Close();
                reader.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Appending the message makes the result non-empty, so callers read a start
                // failure as a failed command.
                strOutput.AppendLine(ex.Message);
            }

            return strOutput.ToString();
        }
        #endregion

        #region get string of register
        //get string of register
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static string getRegistry(string keyPath)
        {
            // Reads the default value of a key under HKEY_CLASSES_ROOT, such as an association's
            // shell\open\command key. A missing key, an empty default value or any error gives an
            // empty string.
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(keyPath))
                {
                    if (key != null)
                    {
                        // GetValue("") reads the key's unnamed default value. A key without one
                        // returns null here.
                        if (key.GetValue("") != null)
                        {
                            return key.GetValue("").ToString();
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                return "";
            }
        }
        #endregion

        #region get Setup Drive and auto increment drive
        //得到安装盘：优先使用第一个非系统盘的固定磁盘，没有则使用系统盘
        public static string getSetupDrive()
        {
            // The system drive comes from the environment as e.g. "C:". The backslash is added so
            // it compares equal to DriveInfo.Name, which looks like "C:\".
            string strReturn = Environment.GetEnvironmentVariable("systemdrive") + "\\";

            DriveInfo[] dirs = DriveInfo.GetDrives();
            string strFixedDrive = "";

            //目标位置赋值
            foreach (DriveInfo dir in dirs)
            {
                // Picks the first fixed drive in GetDrives order that is not the system drive. For
                // example, with C: as system and D: fixed, the result is "D:\".
                if ((dir.DriveType == DriveType.Fixed) && (dir.Name != strReturn))
                {
                    //非系统盘
                    strFixedDrive = dir.Name;
                    break;
                }
            }

            // With only the system drive fixed, that drive is used instead, e.g. "C:\".
            if (strFixedDrive == "" || strFixedDrive == null)
            {
                strFixedDrive = strReturn;
            }

            return strFixedDrive;
        }
        #endregion

        #region Download File              
        //判断网络文件是否存在
        public static bool IsAccessible(string url)
        {
            // Sets the TLS versions before the request, as getXMLValue does, so an https server
            // address can be reached.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            System.Net.HttpWebRequest webRequest; //IIS服务器HTTP请求根对象
            try
            {
                webRequest = (System.Net.HttpWebRequest)WebRequest.Create(url); //与IIS建立一个连接
                // HEAD asks only for headers, so reachability is checked without downloading the
                // body.
                webRequest.Method = "HEAD";//设置与IIS服务器之间的交互模式
                // Any response counts as reachable, and the response is disposed at once.
                // GetResponse throws WebException for error status codes, which lands in the
                // catch.
                using (var webResponse = webRequest.GetResponse())
                {
                    return true; //文件存在
                }
            }
            catch (WebException msg)
            {
                // Shows the full exception text before returning false. Main then shows its own
                // network message and exits.
                MessageBox.Show(msg.ToString()); //文件不存在
                return false;
            }
        }

        #endregion Download File

        #region 判断软件是否已经安装
        /// <summary>
        /// Imports the Windows Installer call. It returns 0 on success, and the buffer length is
        /// passed by reference.
        /// </summary>
        [DllImport("msi.dll", SetLastError = true)]
        private static extern int MsiGetProductInfo(string szProduct, string szProperty, StringBuilder lpValueBuf, ref int pcchValueBuf);

        //判断软件是否安装
        public static string getProductInfo(string productCode, string property)
        {
            // On input this is the buffer capacity in characters. On success MSI overwrites it
            // with the value's length.
            int ilength = 512;
            StringBuilder propertyValue = new StringBuilder(ilength);

            // A non-zero result, such as an unknown product code or a value longer than the
            // buffer, yields an empty string.
            if (MsiGetProductInfo(productCode, property, propertyValue, ref ilength) == 0)
            {
                // Trims the builder to the length MSI reported, so only the value's characters are
                // returned.
                propertyValue.Length = ilength;

                return propertyValue.ToString();
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region kill
        //结束正在运行的进程
        public static void killAllProcess(string strType)
        {
            // Each product has its own list of process names, given without an extension as
            // GetProcessesByName requires. An unrecognised type stops nothing.
            if (strType.ToUpper() == "ACC")
            {
                killProcess("acc");
                killProcess("DIY_Vch");
                killProcess("sqlmangr");
                killProcess("acc_bal_init");
                killProcess("acc_jcxx");
                killProcess("acc_reggl");
                killProcess("acc_update_80");
                killProcess("acc_update_81");
                killProcess("acc_update_82");
                killProcess("acc_update_83");
                killProcess("acc_update_84");
                killProcess("acc_update_85");
                killProcess("acc_update_86");
                killProcess("acc_update_87");
                killProcess("Compact");
                killProcess("CustomPaper");
                killProcess("Client");
                killProcess("Server");
            }
            else if (strType.ToUpper() == "JXC")
            {
                killProcess("jxc");
                killProcess("jxc_pos");
                killProcess("DIY_DJ");
                killProcess("sqlmangr");
                killProcess("jxc_jcxx");
                killProcess("jxc_reggl");
                killProcess("jxc_update_90");
                killProcess("jxc_update_91");
                killProcess("jxc_update_92");
                killProcess("jxc_update_93");
                killProcess("jxc_update_94");
                killProcess("jxc_update_95");
                killProcess("jxc_update_96");
                killProcess("jxc_update_97");
                killProcess("jxc_update_98");
                killProcess("Compact");
                killProcess("CustomPaper");
                killProcess("Client");
                killProcess("Server");
            }
            else if (strType.ToUpper() == "BMS")
            {
                killProcess("bms");
                killProcess("DIY_DJ");
                killProcess("sqlmangr");
                killProcess("bms_jcxx");
                killProcess("bms_reggl");
                killProcess("bms_update_50");
                killProcess("bms_update_51");
                killProcess("bms_update_52");
                killProcess("Compact");
                killProcess("CustomPaper");
                killProcess("Client");
                killProcess("Server");
            }
        }

        //结束指定的进程
        public static void killProcess(string processName)
        {
            //将系统中所有指定名字的进程保存到数组中
            Process[] ps = Process.GetProcessesByName(processName);

            //循环终止其中每个进程
            foreach (Process p in ps)
            {
                //如果不是当前进程
                if (p.Id != Process.GetCurrentProcess().Id)
                {
                    //终止进程（已退出或无权结束的进程跳过）
                    try
                    {
                        // Kill is followed by WaitForExit so the process is gone before the caller
                        // goes on to download and install. A process that already exited or cannot
                        // be stopped throws, and the empty catch skips it.
                        p.Kill();
                        p.WaitForExit();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        #endregion

        #region Download File
        /// <summary>
        /// Streams URL to filename in 1 KB chunks, updating the label and, when given, the progress
        /// bar after each chunk. It returns true once the body is fully written and false on any
        /// exception. The label must not be null, while prog may be null.
        /// </summary>
        public static bool DownloadFile(string URL, string filename, string describe, Label label, ProgressBar prog)
        {
            System.Net.HttpWebResponse response = null;
            Stream responseStream = null;
            Stream fileStream = null;

            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(URL);
                response = (System.Net.HttpWebResponse)request.GetResponse();
                // ContentLength is -1 when the server sends no length.
                long totalBytes = response.ContentLength;

                //服务器未给出长度（-1）时不显示进度
                if (prog != null && totalBytes > 0)
                {
                    // The bar's maximum is the byte count, so the Value set in the loop maps
                    // directly onto it.
                    prog.Maximum = (int)totalBytes;
                }

                responseStream = response.GetResponseStream();
                // FileMode.Create replaces any existing file of that name.
                fileStream = new FileStream(filename, System.IO.FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] buffer = new byte[1024];
                int size = responseStream.Read(buffer, 0, buffer.Length);

                while (size > 0)
                {
                    totalDownloadedByte = size + totalDownloadedByte;
                    // Processes pending window messages so the form repaints and stays responsive
                    // during the blocking reads on the UI thread.
                    Application.DoEvents();
                    fileStream.Write(buffer, 0, size);

                    if (prog != null && totalBytes > 0)
                    {
                        // Value is the running byte total, e.g. 51200 after fifty full 1 KB reads.
                        prog.Value = (int)totalDownloadedByte;
                    }

                    size = responseStream.Read(buffer, 0, buffer.Length);
                    
                    // The percentage is downloaded bytes × 100 / total. For example, 51200 of
                    // 204800 bytes gives 25.
                    label.Text = "正在下载" + describe + "，请稍后...【" + (totalDownloadedByte * 100 / totalBytes).ToString() + "%】";
                    label.Refresh();
                }

                // The streams are closed here before returning. The finally block closes them
                // again, and a repeated Close on a stream has no effect.
                fileStream.Close();
                responseStream.Close();

                return true;
            }
            catch (Exception)
            {
                // Any failure, including a refused request or a write error, returns false. The
                // caller then re-enables its controls.
                return false;
            }
            finally
            {
                if (fileStream != null) { fileStream.Close(); }
                if (responseStream != null) { responseStream.Close(); }
                if (response != null) { response.Close(); }
            }
        }
        #endregion

        #region license logo name
        /// <summary>
        /// Maps a module code string to an edition name for the current Global.strType. Codes are
        /// compared exactly, and an unmatched code or type returns an empty string.
        /// </summary>
        public static string getLicenceName(string strModule)
        {
            string listName = "";

            if (Global.strType == "ACC")
            {
                // In each four-digit finance code, the positions mark payroll, fixed assets,
                // cashier and receivables in that order. For example, "1010" is the basic edition
                // plus payroll and cashier, and "1111" is the standard edition.
                switch (strModule)
                {
                    case "1111":
                        listName = "标准版";
                        break;
                    case "0000":
                        listName = "普及版";
                        break;
                    case "0010":
                        listName = "普及版+出纳";
                        break;
                    case "0011":
                        listName = "普及版+出纳+往来";
                        break;
                    case "1000":
                        listName = "普及版+工资";
                        break;
                    case "1010":
                        listName = "普及版+工资+出纳";
                        break;
                    case "1011":
                        listName = "普及版+工资+出纳+往来";
                        break;
                    case "1100":
                        listName = "普及版+工资+固定资产";
                        break;
                    case "1110":
                        listName = "普及版+工资+固定资产+出纳";
                        break;
                    case "1101":
                        listName = "普及版+工资+固定资产+往来";
                        break;
                    case "1001":
                        listName = "普及版+工资+往来";
                        break;
                    case "0100":
                        listName = "普及版+固定资产";
                        break;
                    case "0110":
                        listName = "普及版+固定资产+出纳";
                        break;
                    case "0111":
                        listName = "普及版+固定资产+出纳+往来";
                        break;
                    case "0101":
                        listName = "普及版+固定资产+往来";
                        break;
                    case "0001":
                        listName = "普及版+往来";
                        break;
                    default:
                        break;
                }
            }

            if (Global.strType == "JXC")
            {
                // Only three fixed eight-digit inventory codes are recognised.
                switch (strModule)
                {
                    case "11111001":
                        listName = "标准版";
                        break;
                    case "11100001":
                        listName = "普及版";
                        break;
                    case "01000001":
                        listName = "库存版";
                        break;
                    default:
                        break;
                }
            }

            if (Global.strType == "BMS")
            {
                switch (strModule)
                {
                    // In the two-digit billing codes, "11" is standard, "01" the print edition and
                    // "10" the number-range edition.
                    case "11":
                        listName = "标准版";
                        break;
                    case "01":
                        listName = "打印版";
                        break;
                    case "10":
                        listName = "号段版";
                        break;
                    default:
                        break;
                }
            }
            return listName;
        }
        #endregion
    }
}

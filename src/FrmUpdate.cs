/*
 * Shows the pending update described by the update XML at Global.strXML, then runs the whole
 * update from one button click. The click handler is a chain of steps, each gated on the one
 * before: end the product's processes, download the package into a "<type>_SETUP" folder under the
 * current directory, find the install directory, uninstall the old version, install the new one,
 * then download and run the licence wizard. Function.runCommand's return is treated as an error
 * message, so null or empty means success. Everything runs on the UI thread, so the label is
 * refreshed by hand between blocking steps.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace AutoSetup
{
    public partial class FrmUpdate : Form
    {
        #region Constructor
        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmUpdate()
        {
            InitializeComponent();
        }
        #endregion

        #region Control Events
        /// <summary>取消</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Ends the whole process with exit code 0, not just this form. The designer also sets
            // this button as CancelButton, so Esc does the same, and after a successful update the
            // relabelled button still exits.
            Environment.Exit(0);
        }

        /// <summary>窗体载入</summary>
        private void FrmUpdate_Load(object sender, EventArgs e)
        {
            lblMessage.Text = "欢迎使用" + Global.strMessage + "！！！";
            // Each getXMLValue call is given the XML location again and reads one field of the
            // "update" element.
            tbMessage.Text = "发现新版本【" + Function.getXMLValue(Global.strXML, "update", "versionName") + "】\r\n";
            tbMessage.Text = tbMessage.Text + Function.getXMLValue(Global.strXML, "update", "updateMessage");
        }

        /// <summary>安装</summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Hidden so the chain cannot be started twice; it is shown again only when the
            // download, uninstall or install step fails.
            this.btnUpdate.Visible = false;

            //第1步：卸载旧版本，安装最新版本
            string strDrive;
            string strPath;
            string strCommand;

            //取得当前版本
            string strCurrentVersion = Function.getProductInfo(Global.strProductCode, "VersionString");

            //取得盘符，创建安装目录
            strDrive = Function.getSetupDrive();
            if (!Directory.Exists(Global.strType + "_SETUP"))
            {
                Directory.CreateDirectory(Global.strType + "_SETUP");
            }

            //结束进程
            Function.killAllProcess(Global.strType);

            //取得安装文件
            if (Function.DownloadFile(Function.getXMLValue(Global.strXML, "update", "url"), Global.strType + "_SETUP\\" + Path.GetFileName(Function.getXMLValue(Global.strXML, "update", "url")), "安装包", this.lblState, this.pbState))
            {
                // The handler blocks the message loop, so Refresh forces each status text to paint
                // before the next long step begins.
                this.lblState.Text = "正在下载安装包，请稍后...【100%】";
                this.lblState.Refresh();

                //取得安装目录
                strPath = Function.getRegistry(Global.strFileExtensionName + "\\shell\\open\\command");
                // Null or empty means no open command was found; the lookup is tried without, then
                // with, a leading dot on the extension.
                if (strPath == "" || strPath == null)
                {
                    strPath = Function.getRegistry("." + Global.strFileExtensionName + "\\shell\\open\\command");
                }
                if (strPath == "" || strPath == null)
                {
                    // With no registry entry, the install directory falls back to the setup drive
                    // followed by the product name.
                    strPath = strDrive + Global.strMessage;
                }
                else
                {
                    strPath = strPath.Replace("\"", "");
                    // For example, a command of "C:\App\app.exe" "%1" becomes C:\App\app.exe %1
                    // after the quotes are removed, and its directory is C:\App.
                    strPath = Path.GetDirectoryName(strPath);
                }
                this.btnUpdate.Visible = false;

                //卸载旧版本
                string strErrorMessage = "";
                // With no installed version the uninstall is skipped and strErrorMessage stays
                // empty, so installation still runs.
                if (strCurrentVersion != "" && strCurrentVersion != null)
                {
                    this.lblState.Text = "正在卸载旧版本，请稍后...";
                    this.lblState.Refresh();
                    strCommand = "msiexec.exe /x " + Global.strProductCode + " /passive";

                    //执行命令
                    strErrorMessage = Function.runCommand(strCommand);
                }

                if (strErrorMessage == "" || strErrorMessage == null)
                {
                    //安装新版本
                    this.lblState.Text = "正在安装新版本，请稍后...";
                    this.lblState.Refresh();
                    // Rebuilds the same local file name used as the download target, so msiexec
                    // installs the package just fetched; the paths are quoted because they may
                    // contain spaces.
                    strCommand = "msiexec /i \"" + Global.strType + "_SETUP\\" + Path.GetFileName(Function.getXMLValue(Global.strXML, "update", "url")) + "\" TARGETDIR=\"" + strPath + "\" /passive";

                    //执行命令
                    strErrorMessage = Function.runCommand(strCommand);

                    if (strErrorMessage == "" || strErrorMessage == null)
                    {
                        //第2步：覆盖授权文件

                        string strLicenceFolder = Global.strMessage + "授权文件（" + Function.getLicenceName(Global.strModule) + ".Dog." + Function.getXMLValue(Global.strXML, "update", "licenceDate") + "）";

                        //取得授权文件路径
                        string strLicencePath = Path.GetDirectoryName(Function.getXMLValue(Global.strXML, "update", "url"));
                        strLicencePath = strLicencePath.Replace(":\\", "://");
                        strLicencePath = strLicencePath.Replace("\\", "/");
                        strLicencePath = strLicencePath + "/" + strLicenceFolder + "/";

                        //获取授权文件
                        if (!Directory.Exists(Global.strType + "_SETUP\\" + strLicenceFolder))
                        {
                            Directory.CreateDirectory(Global.strType + "_SETUP\\" + strLicenceFolder);
                        }
                        // Licence.SSL is fetched first; the wizard is downloaded only if that
                        // succeeds.
                        if (Function.DownloadFile(strLicencePath + "Licence.SSL", Global.strType + "_SETUP\\" + strLicenceFolder + "\\Licence.SSL", "授权文件", this.lblState, this.pbState))
                        {
                            if (Function.DownloadFile(strLicencePath + Global.strMessage + "授权文件安装向导.exe", Global.strType + "_SETUP\\" + strLicenceFolder + "\\" + Global.strMessage + "授权文件安装向导.exe", "授权文件", this.lblState, this.pbState))
                            {
                                this.lblState.Text = "正在安装授权文件，请稍后...";
                                this.lblState.Refresh();
                                // The wizard gets the install directory, with a trailing
                                // backslash, as its only argument.
                                strCommand = Global.strType + "_SETUP\\" + strLicenceFolder + "\\" + Global.strMessage + "授权文件安装向导.exe " + strPath + "\\";

                                //执行命令
                                strErrorMessage = Function.runCommand(strCommand);

                                if (strErrorMessage == "" || strErrorMessage == null)
                                {
                                    //更新成功！
                                    this.lblState.Text = "更新完成！【" + strPath + "】";
                                    this.btnCancel.Text = "完成";
                                    tbMessage.Text = "更新完成！【" + strPath + "】\r\n\r\n" + strLicenceFolder + "安装成功！";
                                }
                                else
                                {
                                    //安装许可证失败！
                                    MessageBox.Show("安装授权文件失败！\r\n错误信息：" + strErrorMessage, Global.strMessage);
                                }
                            }
                        }
                    }
                    else
                    {
                        //安装新版本失败！
                        MessageBox.Show("安装新版本失败！\r\n错误信息：" + strErrorMessage, Global.strMessage);
                        // Shown again so the user can retry the update.
                        this.btnUpdate.Visible = true;
                    }
                }
                else
                {
                    //卸载旧版本失败！
                    MessageBox.Show("卸载旧版本失败！\r\n错误信息：" + strErrorMessage, Global.strMessage);
                    this.btnUpdate.Visible = true;
                }
            }
            else
            {
                //下载失败，可重新更新
                this.btnUpdate.Visible = true;
            }
        }
        #endregion
    }
}

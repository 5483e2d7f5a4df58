/*
 * Runs the install flow for one of three products in a fixed-size form. On load it fills the
 * product list and selects the entry that matches Global.strType. That selection makes the change
 * handler rewrite the shared Global product settings and check through MSI whether the product is
 * installed. The Setup click then takes those globals through five steps: stop the product's
 * processes, download the package named in the update XML, find an install folder from the
 * registry, run msiexec, and copy the package folder next to the installation. Each failure
 * re-enables the controls so the user can try again.
 */
using System;
using System.IO;
using System.Windows.Forms;    

using AutoSetup.Properties;

namespace AutoSetup
{
    public partial class FrmSetup : Form
    {
        public FrmSetup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ends the whole process at once instead of just closing the form. The designer also makes
        /// this the form's CancelButton, so pressing Escape reaches this handler too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }

        private void FrmSetup_Load(object sender, EventArgs e)
        {
            lblMessage.Text = "欢迎使用" + Global.strGroup + "！！！";
            lblProductName.Text = "请选择您要安装的" + Global.strGroup + "产品：";

            //添加可安装的产品
            cbProductName.Items.Add(Global.strLogo + "财务软件");
            cbProductName.Items.Add(Global.strLogo + "进销存");
            cbProductName.Items.Add(Global.strLogo + "票据软件");

            // Setting SelectedIndex raises SelectedIndexChanged, which loads the product globals
            // and the installed state. If strType matches none of the three values, nothing is
            // selected and the handler does not run.
            if (Global.strType == "ACC")
            {
                cbProductName.SelectedIndex = 0;
            }
            else if (Global.strType == "JXC")
            {
                cbProductName.SelectedIndex = 1;
            }
            else if (Global.strType == "BMS")
            {
                cbProductName.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Order matters here. Processes are stopped before the download, and the install location
        /// must be known before msiexec is given TARGETDIR.
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            // These stay disabled while DownloadFile pumps messages with Application.DoEvents.
            // That keeps a second click or a product change from starting another run or switching
            // the globals partway through.
            cbProductName.Enabled = false;
            btnSetup.Enabled = false;

            //安装盘符
            string drive = Function.getSetupDrive();

            // Set only on the copy branch below. Elsewhere they stay null.
            string sourcePath = null;
            string targetPath = null;

            //创建升级目录
            if (!System.IO.Directory.Exists(Global.strType + "_SETUP"))
            {
                // The path is relative to the current working directory, e.g. "ACC_SETUP". The
                // downloaded package is saved inside it under the file name taken from the update
                // URL.
                System.IO.Directory.CreateDirectory(Global.strType + "_SETUP");
            }

            //停止目前正在运行的程序
            Function.killAllProcess(Global.strType);

            //下载msi并安装
            if (Function.DownloadFile(Function.getXMLValue(Global.strXML, "update", "url"), Global.strType + "_SETUP\\" + Path.GetFileName(Function.getXMLValue(Global.strXML, "update", "url")), "安装包", lblState, pbState))
            {
                //显示信息
                lblState.Text = "正在下载安装包，请稍后...【100%】";
                // Repaints now, because the registry lookup and msiexec calls that follow block
                // the UI thread.
                lblState.Refresh();

                //获得已安装程序的位置
                string strLocation = Function.getRegistry(Global.strFileExtensionName + "\\shell\\open\\command");
                //未找到时，查找带点的扩展名关联
                if (strLocation == "" || strLocation == null)
                {
                    // Falls back to the association key under the extension with a leading dot,
                    // e.g. ".acf" instead of "acf".
                    strLocation = Function.getRegistry("." + Global.strFileExtensionName + "\\shell\\open\\command");
                }

                // If neither key has a default value, the folder becomes the chosen drive plus the
                // product display name, e.g. "D:\" + strMessage.
                if (strLocation == "" || strLocation == null)
                {
                    strLocation = drive + Global.strMessage;
                }
                else
                {
                    // Strips the quotes from the open command. For example, "C:\App\acc.exe" "%1"
                    // becomes C:\App\acc.exe %1.
                    strLocation = strLocation.Replace("\"", "");
                    // Keeps the folder of the command. Continuing the example, C:\App\acc.exe %1
                    // gives C:\App.
                    strLocation = System.IO.Path.GetDirectoryName(strLocation);
                }

                //隐藏安装按钮
                btnSetup.Visible = false;

                //安装过程msi命令
                string strCommand;

                //下载完成！开始安装
                lblState.Text = "正在安装新版本，请稍后...";
                // Repaints before runCommand blocks until msiexec exits.
                lblState.Refresh();

                //运行下载的安装包
                strCommand = "msiexec /i \"" + Global.strType + "_SETUP\\" + Path.GetFileName(Function.getXMLValue(Global.strXML, "update", "url")) + "\" "
                    + "TARGETDIR=\"" + strLocation + "\" /passive";
                // runCommand waits for cmd.exe, and with it msiexec, to finish. It returns the
                // captured standard output, and /passive limits msiexec to a progress display.
                string returnString = Function.runCommand(strCommand);

                // Empty output counts as success. Any text counts as failure, including an
                // exception message that runCommand appended.
                if (returnString == "" || returnString == null)
                {
                    //转移安装文件到安装目录
                    sourcePath = Global.strType + "_SETUP";
                    // The package folder is moved under the install folder, e.g. C:\App\ACC_SETUP.
                    targetPath = strLocation + "\\" + Global.strType + "_SETUP";

                    // BaseDirectory ends with a separator, and GetDirectoryName drops it. For
                    // example, "C:\Tools\" gives "C:\Tools", so strFullPath is
                    // "C:\Tools\ACC_SETUP".
                    string strFullPath = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + "\\" + Global.strType + "_SETUP";
                    // When this program already runs from the install folder, the package folder
                    // is already the target, so the copy and second install are skipped. The
                    // comparison is an exact, case-sensitive string match.
                    if (strFullPath != targetPath)
                    {
                        //删除旧版文件
                        if (System.IO.Directory.Exists(targetPath))
                        {
                            // Removing the old folder means CreateDirectory starts empty.
                            // File.Copy below does not overwrite, so it cannot hit an existing
                            // file.
                            System.IO.Directory.Delete(targetPath, true);
                        }

                        //创建目录
                        System.IO.Directory.CreateDirectory(targetPath);

                        //拷贝文件
                        string[] files = Directory.GetFiles(sourcePath);
                        // Copies only the top-level files of the package folder, without
                        // subfolders.
                        foreach (string file in files)
                        {
                            string name = Path.GetFileName(file);
                            // Path.Combine joins the bare file name onto the target folder, e.g.
                            // C:\App\ACC_SETUP\setup.msi.
                            string dest = Path.Combine(targetPath, name);
                            File.Copy(file, dest);
                        }

                        //删除临时安装目录
                        System.IO.Directory.Delete(sourcePath, true);

                        //运行恢复安装文件程序
                        strCommand = "msiexec /i \"" + strLocation + "\\" + Global.strType + "_SETUP\\" + Path.GetFileName(Function.getXMLValue(Global.strXML, "update", "url")) + "\" "
                            + "TARGETDIR=\"" + strLocation + "\" /passive";
                        // Runs msiexec again with the same TARGETDIR, now using the package copy
                        // under the install folder. Its output is judged the same way as the first
                        // run.
                        returnString = Function.runCommand(strCommand);

                        //恢复完成
                        if (returnString == "" || returnString == null)
                        {
                            lblState.Text = "安装完成！【" + strLocation + "】";
                            // Renames the exit button to show completion. Clicking it still calls
                            // Environment.Exit.
                            btnCancel.Text = "完成";
                        }
                        else
                        {
                            //错误信息
                            MessageBox.Show("重新安装新版本失败！" + "\r\n" + "错误信息：" + returnString, Global.strMessage);

                            //可重新安装
                            cbProductName.Enabled = true;
                            btnSetup.Enabled = true;
                            // The button was hidden after the download, so both Enabled and
                            // Visible are restored for a retry.
                            btnSetup.Visible = true;
                        }
                    }
                    else
                    {
                        //显示信息
                        lblState.Text = "安装完成！【" + strLocation + "】";
                        // Reached when no copy was needed. The first msiexec run is the whole
                        // installation.
                        btnCancel.Text = "完成";
                    }
                }
                else
                {
                    //错误信息
                    MessageBox.Show("安装新版本失败！" + "\r\n" + "错误信息：" + returnString, Global.strMessage);

                    //可重新安装
                    cbProductName.Enabled = true;
                    btnSetup.Enabled = true;
                    // Restores the same controls as the later failure branch so another attempt
                    // can start.
                    btnSetup.Visible = true;
                }
            }
            else
            {
                //下载失败，可重新安装
                cbProductName.Enabled = true;
                // The button was never hidden on this path, because hiding happens only after a
                // successful download.
                btnSetup.Enabled = true;
            }
        }

        /// <summary>
        /// Runs when the user picks a product and when Load sets SelectedIndex. It rewrites the
        /// Global product settings that btnSetup_Click and Function.killAllProcess read, so a
        /// selection must happen before Setup is useful.
        /// </summary>
        private void cbProductName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list order set in Load is finance, inventory, then billing, matching ACC, JXC
            // and BMS. A SelectedIndex of -1 leaves strType unchanged.
            if (cbProductName.SelectedIndex == 0)
            {
                Global.strType = "ACC";
            }
            else if (cbProductName.SelectedIndex == 1)
            {
                Global.strType = "JXC";
            }
            else if (cbProductName.SelectedIndex == 2)
            {
                Global.strType = "BMS";
            }

            // strType was just set in upper case, so ToUpper matters only when the index did not
            // change it.
            if (Global.strType.ToUpper() == "ACC")
            {
                Global.strMessage = Global.strLogo + "财务软件";
                // This becomes the address that getXMLValue loads the package URL and version
                // from.
                Global.strXML = Global.strServer + "/download/acc_update.xml";
                Global.strProductCode = "{6D7CCFD5-2ADB-4658-9BBC-BEF6B6DB208E}";
                // The extension is used in btnSetup_Click to look up the file-association command
                // that points at an existing installation.
                Global.strFileExtensionName = "acf";

                pbProductNameLogo.Image = Resources.acc;
                lblProductNameDescribe.Text = "  完全适合最新的财务会计制度。";
            }
            else if (Global.strType.ToUpper() == "JXC")
            {
                Global.strMessage = Global.strLogo + "进销存";
                Global.strXML = Global.strServer + "/download/jxc_update.xml";
                Global.strProductCode = "{321A1FEC-85FA-4E36-828B-D8834E362C23}";
                Global.strFileExtensionName = "ebf";

                pbProductNameLogo.Image = Resources.jxc;
                lblProductNameDescribe.Text = "  通用性、实用性极强的进销存软件。";
            }
            else if (Global.strType.ToUpper() == "BMS")
            {
                Global.strMessage = Global.strLogo + "票据软件";
                Global.strXML = Global.strServer + "/download/bms_update.xml";
                Global.strProductCode = "{5AB61751-3D14-409D-B042-8629E99EDF9E}";
                Global.strFileExtensionName = "pjf";

                pbProductNameLogo.Image = Resources.bms;
                lblProductNameDescribe.Text = "  专业票据号段收费管理软件。";
            }

            // Asks Windows Installer for the registered version of the product code.
            // getProductInfo returns an empty string when the product is unknown or the query
            // fails.
            string version = Function.getProductInfo(Global.strProductCode, "VersionString");

            // Setup is enabled only when no version is registered. An installed product shows a
            // dark red state and keeps Setup disabled.
            if (version == "" || version == null)
            {
                lblState.ForeColor = System.Drawing.SystemColors.ControlText;
                lblState.Text = "未安装";
                btnSetup.Enabled = true;
            }
            else
            {
                lblState.ForeColor = System.Drawing.Color.DarkRed;
                lblState.Text = "已安装";
                btnSetup.Enabled = false;
            }
        }
    }
}

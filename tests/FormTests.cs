/*
 * Drives the setup and update forms and the program entry point against the static Global
 * settings, reading private controls through Get. Each test sets Global fields, builds and shows a
 * form, then clicks with PerformClick, so loading and the click handlers run on the test thread
 * before the asserts. The constructor gives each test a fresh temp folder as the current
 * directory, sets MSI_STUB_DIR inside it and registers an open command for the acf extension;
 * Dispose undoes all three.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// One test at a time: Global is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoSetup.Tests
{
    // Runs under stubs/run: the stand-ins for cmd.exe, msiexec, msi.dll and the download server.
    public class FormTests : IDisposable
    {
        /// <summary>
        /// Product code written into the msi products file by the update test and read back
        /// afterwards through Function.getProductInfo.
        /// </summary>
        const string AccCode = "{6D7CCFD5-2ADB-4658-9BBC-BEF6B6DB208E}";
        /// <summary>
        /// A random name under the temp path, so each test instance (xUnit builds one per test)
        /// starts from an empty folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string installFolder;
        /// <summary>
        /// Field initializers run before the constructor body changes the current directory, so
        /// this holds the directory Dispose must restore.
        /// </summary>
        readonly string oldDirectory = Environment.CurrentDirectory;

        public FormTests()
        {
            installFolder = Path.Combine(folder, "app");
            Directory.CreateDirectory(folder);
            // Relative paths used by the forms resolve here, such as the ACC_SETUP folder checked
            // after setup.
            Environment.CurrentDirectory = folder;
            // The update test writes its products file into this msi folder to declare an
            // installed version.
            Environment.SetEnvironmentVariable("MSI_STUB_DIR", Path.Combine(folder, "msi"));
            // Sets the default value of the acf open command to the quoted path of acc.exe in
            // installFolder; the update test names acf as the file extension.
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("acf\\shell\\open\\command"))
            {
                key.SetValue("", "\"" + Path.Combine(installFolder, "acc.exe") + "\"");
            }
        }

        public void Dispose()
        {
            // Passing false keeps this from throwing when the key is already gone.
            Registry.ClassesRoot.DeleteSubKeyTree("acf", false);
            Environment.CurrentDirectory = oldDirectory;
            // rm, as Mono's path mapping cannot reach a name with a backslash, which the licence step leaves
            Process.Start("rm", "-rf \"" + folder + "\"").WaitForExit();
        }

        /// <summary>
        /// Reads a private instance field of the form's concrete type and casts it; a misspelt name
        /// makes GetField return null, so GetValue throws and the test fails.
        /// </summary>
        static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void ChoosingAProductShowsItsInstalledState()
        {
            Global.strType = "ACC";
            using (FrmSetup form = new FrmSetup())
            {
                form.Show();
                // Setting SelectedIndex raises the selection change at once, so Global's product
                // code and XML path are updated before the asserts.
                Get<ComboBox>(form, "cbProductName").SelectedIndex = 2;

                Assert.Equal("{5AB61751-3D14-409D-B042-8629E99EDF9E}", Global.strProductCode);
                Assert.Equal(Global.strServer + "/download/bms_update.xml", Global.strXML);
                Assert.Equal("未安装", Get<Label>(form, "lblState").Text);
                Assert.True(Get<Button>(form, "btnSetup").Enabled);
            }
        }

        [Fact]
        public void TheProductNamedAtStartIsSelected()
        {
            Global.strType = "JXC";
            using (FrmSetup form = new FrmSetup())
            {
                form.Show();
                Assert.Equal(Global.strLogo + "进销存", Get<ComboBox>(form, "cbProductName").SelectedItem);
                Assert.Equal("{321A1FEC-85FA-4E36-828B-D8834E362C23}", Global.strProductCode);
            }
        }

        [Fact]
        public void SetupDownloadsAndInstallsTheProduct()
        {
            Global.strType = "ACC";
            using (FrmSetup form = new FrmSetup())
            {
                form.Show();
                // PerformClick runs the whole download and install before returning, so the
                // finished state can be checked right away.
                Get<Button>(form, "btnSetup").PerformClick();

                Assert.Equal("安装完成！【" + installFolder + "】", Get<Label>(form, "lblState").Text);
                Assert.True(File.Exists(Path.Combine(installFolder, "acc.txt")));
                Assert.True(File.Exists(Path.Combine(installFolder, "ACC_SETUP", "acc.msi")));
                // The relative download folder is gone from the current directory, while its
                // package copy is kept under the install folder.
                Assert.False(Directory.Exists("ACC_SETUP"));
            }

            // A second form reads the state afresh: the product now counts as installed and setup
            // is disabled.
            using (FrmSetup form = new FrmSetup())
            {
                form.Show();
                Assert.Equal("已安装", Get<Label>(form, "lblState").Text);
                Assert.False(Get<Button>(form, "btnSetup").Enabled);
            }
        }

        [Fact]
        public void UpdateReplacesTheOlderVersionAndStopsAtTheRefusedLicence()
        {
            Directory.CreateDirectory(Path.Combine(folder, "msi"));
            // One line of product code and version marks 9.1.0 as installed before the update form
            // looks.
            File.WriteAllText(Path.Combine(folder, "msi", "products"), AccCode + " 9.1.0\n");
            Global.strType = "ACC";
            // Fills the Global fields FrmUpdate reads; strXML points at the server file whose
            // version text is V9.2.
            Global.strVersion = "ACC V9.1";
            Global.strModule = "1111";
            Global.strMessage = "商易财务软件";
            Global.strXML = Global.strServer + "/download/acc_update.xml";
            Global.strProductCode = AccCode;
            Global.strFileExtensionName = "acf";

            using (FrmUpdate form = new FrmUpdate())
            {
                form.Show();
                Assert.Equal("发现新版本【ACC V9.2】\r\n商易财务软件 V9.2：示例更新说明。", Get<TextBox>(form, "tbMessage").Text);

                Get<Button>(form, "btnUpdate").PerformClick();

                // Version 9.2.0 read back shows the older 9.1.0 was replaced.
                Assert.Equal("9.2.0", Function.getProductInfo(AccCode, "VersionString"));
                Assert.True(File.Exists(Path.Combine(installFolder, "acc.txt")));
                // The run stops at the refused licence, so the label never reports completion.
                Assert.DoesNotContain("更新完成", Get<Label>(form, "lblState").Text);
            }
        }

        [Fact]
        public void AServerVersionOlderByNumberIsNoUpdate()
        {
            // Runs Main on its own thread; a timer closes each form or message box it opens.
            List<Form> shown = new List<Form>();
            Thread thread = new Thread(() =>
            {
                // A Windows Forms timer ticks on this thread only while a message loop runs there,
                // which is when Main has a form up.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the collection first, since closing a form removes it from
                    // OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        shown.Add(form);
                        form.Close();
                    }
                };
                timer.Start();
                // Main is non-public, so it is found by reflection; the arguments are type,
                // version text and module flags. V9.10 is newer than V9.2 by number (10 > 2),
                // though ordinal string comparison puts "9.10" first.
                typeof(FrmSetup).Assembly.GetType("AutoSetup.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new[] { "ACC", "ACC V9.10", "1111" } });
                timer.Dispose();
            });
            // Windows Forms needs a single-threaded apartment on this thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // The time limit turns a form that never closes into a failure instead of a hang.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)));
            Assert.NotEmpty(shown);
            // Forms did appear, but no update form, so V9.10 was not treated as outdated.
            Assert.DoesNotContain(shown, form => form is FrmUpdate);
        }
    }
}

using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AutoSetup.Tests
{
    public class FunctionTests
    {
        [Theory]
        [InlineData("ACC", "1011", "普及版+工资+出纳+往来")]
        [InlineData("JXC", "01000001", "库存版")]
        [InlineData("BMS", "10", "号段版")]
        [InlineData("ACC", "11", "")]
        public void GetLicenceNameFollowsTheProductType(string type, string module, string name)
        {
            Global.strType = type;
            Assert.Equal(name, Function.getLicenceName(module));
        }

        [Fact]
        public void GetXMLValueReadsAKeyAndGivesEmptyForAMissingOne()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<update><versionName>ACC V9.2</versionName></update>");
            try
            {
                Assert.Equal("ACC V9.2", Function.getXMLValue(file, "update", "versionName"));
                Assert.Equal("", Function.getXMLValue(file, "update", "url"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WhatTheServerDoesNotHoldIsNotRead()
        {
            string file = Path.GetTempFileName();
            try
            {
                Assert.Equal("", Function.getXMLValue(Global.strServer + "/download/none_update.xml", "update", "versionName"));
                Assert.False(Function.DownloadFile(Global.strServer + "/download/none.msi", file, "安装包", new Label(), new ProgressBar()));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

/*
 * Checks the static helpers in Function on their own: licence names from module flags, XML values
 * from a file or server URL, command output capture and file download. Each test removes its temp
 * file in finally. The last test serves one chunked response from a local HttpListener on a port
 * found by briefly binding a TcpListener to port 0.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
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
            // The same module flags map to names per Global.strType, and the ACC case "11" yields
            // an empty string rather than an error.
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
                // A missing key gives an empty string, not an exception.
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
                // A file the server does not hold makes DownloadFile return false rather than
                // throw.
                Assert.False(Function.DownloadFile(Global.strServer + "/download/none.msi", file, "安装包", new Label(), new ProgressBar()));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public async Task ACommandThatWritesMuchToItsErrorStreamEnds()
        {
            // A million bytes on stderr is far more than a pipe buffer holds, so the command only
            // ends if stderr is drained while stdout is read; the result must be stdout alone.
            Task<string> run = Task.Run(() => Function.runCommand("bash -c \"head -c 1000000 /dev/zero >&2; echo done\""));
            // Racing a 30-second delay turns a hang into a failed assertion.
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(30))));
            Assert.Equal("done" + Environment.NewLine, await run);
        }

        [Fact]
        public void ADownloadOfUnknownLengthIsWritten()
        {
            // Port 0 lets the system pick a free port; it is released at once so HttpListener can
            // take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            byte[] body = new byte[5000];
            // Seed 1 makes the body the same on every run.
            new Random(1).NextBytes(body);
            string file = Path.GetTempFileName();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            listener.BeginGetContext(result =>
            {
                HttpListenerResponse response = listener.EndGetContext(result).Response;
                // Chunked sending leaves out Content-Length, so the download cannot know the total
                // size in advance.
                response.SendChunked = true;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }, null);
            try
            {
                Assert.True(Function.DownloadFile(prefix + "acc.msi", file, "安装包", new Label(), new ProgressBar()));
                Assert.Equal(body, File.ReadAllBytes(file));
            }
            finally
            {
                listener.Close();
                File.Delete(file);
            }
        }
    }
}

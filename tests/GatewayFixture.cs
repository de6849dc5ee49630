using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SytaNor.Sms.Tests
{
    /// <summary>One stand-in for every test class that talks to it, running until the last of them ends.</summary>
    [Xunit.CollectionDefinition("Gateway")]
    public sealed class GatewayCollection : Xunit.ICollectionFixture<GatewayFixture>
    {
    }

    /// <summary>
    /// Starts the gateway and booking stand-in (mono SmsGatewayStub.exe, stubs/Gateway) from the test output
    /// folder on a free port with the sample accounts.txt (delivery after 1 s) and stops it at the end.
    /// </summary>
    public sealed class GatewayFixture : IDisposable
    {
        private readonly Process process;

        public GatewayFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // CodeBase, not Location: the test runner runs a shadow copy of this assembly.
            string folder = Path.GetDirectoryName(new Uri(typeof(GatewayFixture).Assembly.CodeBase).LocalPath);
            this.process = Process.Start(new ProcessStartInfo("mono", "SmsGatewayStub.exe " + port + " accounts.txt 1")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The stand-in writes one line once it listens.
            this.process.StandardOutput.ReadLine();
            this.Url = "http://127.0.0.1:" + port;
        }

        /// <summary>Gateway and booking service base address, without a trailing slash.</summary>
        public string Url { get; }

        /// <summary>Raises the credit of an account (in SMS parts) and returns the stand-in's answer.</summary>
        public string TopUp(string login, int amount)
        {
            return this.Post("/stub/topup", "{\"login\":\"" + login + "\",\"amount\":" + amount + "}");
        }

        /// <summary>Adds an incoming SMS for an account; the answer holds its messageId.</summary>
        public string Incoming(string login, string aNumber, string text)
        {
            return this.Post("/stub/incoming", "{\"login\":\"" + login + "\",\"aNumber\":\"" + aNumber + "\",\"text\":\"" + text + "\"}");
        }

        /// <summary>Gives the booking service scheduled SMS: DataItem elements (SmsId, MobileTerm, Text, IdUser, ValidFrom, ...).</summary>
        public string Schedule(string dataItemsXml)
        {
            return this.Post("/stub/ebooking", "<DataArray>" + dataItemsXml + "</DataArray>");
        }

        private string Post(string path, string body)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return client.UploadString(this.Url + path, body);
            }
        }

        public void Dispose()
        {
            if (!this.process.HasExited)
            {
                this.process.Kill();
            }
            this.process.WaitForExit();
            this.process.Dispose();
        }
    }
}

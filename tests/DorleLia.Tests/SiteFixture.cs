/*
 * Seeds a temporary data folder with one user and album, serves it through a Site on a loopback
 * port on a background thread, and points the plug-in's album and upload address settings at it
 * until disposal stops the site. The collection shares one fixture across tests marked "site", and
 * tests in this assembly never run in parallel against the static settings.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PhotoSite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorleLia.Tests
{
    /// <summary>
    /// The site stand-in on a free loopback port with a fresh data folder, and the plug-in's two
    /// address settings pointed at it.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Site site;

        public SiteFixture()
        {
            Directory.CreateDirectory(DataFolder);
            File.WriteAllText(Path.Combine(DataFolder, "site.xml"),
                "<site><user name=\"alice\" email=\"alice@example.com\"><album id=\"1\" title=\"Holiday\" /></user></site>");
            // Port 0 makes the OS pick a free port; the probe is stopped so the site can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string prefix = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();

            site = new Site(prefix, DataFolder);
            // A background thread does not keep the test process alive after the tests end.
            new Thread(site.Serve) { IsBackground = true }.Start();
            Properties.Settings.Default["AlbumsUrl"] = prefix + "Synd-UserAlbums.rss.cfm?user_id=";
            Properties.Settings.Default["UploadUrl"] = prefix + "ws/upload.cfm";
        }

        public void Dispose()
        {
            site.Stop();
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}

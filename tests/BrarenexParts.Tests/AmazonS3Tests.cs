/*
 * Tests the S3 wrapper's existence check and download against an HttpListener on a loopback port,
 * with AWS_ENDPOINT_URL_S3 naming that listener. The constructor picks a free port, starts the
 * listener and its serving thread, and creates the bucket folder. Dispose closes the listener,
 * clears the variable and deletes the folder tree. The serving loop maps each request path under
 * the root folder and answers with the file's bytes, size, last-write time and MD5 ETag, or with
 * 404 NoSuchKey.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Amazon.S3;
using BRARENEX.Workflow.Amazon;
using Xunit;

namespace BrarenexParts.Tests
{
    // The S3 client is pointed at a small listener on 127.0.0.1 that serves a folder the way S3 serves
    // path-style objects (/bucket/key): HEAD and GET answer from the file, a missing one gives 404 NoSuchKey.
    public class AmazonS3Tests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own root folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "s3root-" + Guid.NewGuid().ToString("N"));
        private readonly HttpListener _listener = new HttpListener();

        public AmazonS3Tests()
        {
            // Binding port 0 lets the OS pick a free port; the probe is stopped so HttpListener
            // can claim that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(url);
            _listener.Start();
            // A background thread does not keep the process alive while it is blocked in
            // GetContext.
            new Thread(Serve) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", url);
            Directory.CreateDirectory(Path.Combine(_root, "iaas-bucket"));
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose closes the listener, and the catch ends the loop.
                try { ctx = _listener.GetContext(); } catch { return; }
                // A request for /iaas-bucket/template.vhd maps to <root>/iaas-bucket/template.vhd
                // after unescaping, matching path-style addressing.
                var file = Path.Combine(_root, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.TrimStart('/')));
                var res = ctx.Response;
                if (!File.Exists(file))
                {
                    res.StatusCode = 404;
                    var err = System.Text.Encoding.UTF8.GetBytes("<Error><Code>NoSuchKey</Code><Message>The specified key does not exist.</Message></Error>");
                    res.ContentType = "application/xml";
                    // A HEAD request gets the status and headers but no body.
                    if (ctx.Request.HttpMethod != "HEAD") res.OutputStream.Write(err, 0, err.Length);
                    res.Close();
                    continue;
                }
                var data = File.ReadAllBytes(file);
                // The "R" format gives the RFC 1123 date form used in HTTP headers.
                res.Headers["Last-Modified"] = File.GetLastWriteTimeUtc(file).ToString("R");
                // The ETag is the quoted, lowercase hex MD5 of the content.
                res.Headers["ETag"] = "\"" + BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(data)).Replace("-", "").ToLowerInvariant() + "\"";
                res.ContentType = "application/octet-stream";
                // The length is set before any write, so HEAD also reports the size.
                res.ContentLength64 = data.Length;
                if (ctx.Request.HttpMethod != "HEAD") res.OutputStream.Write(data, 0, data.Length);
                res.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
            Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", null);
            Directory.Delete(_root, true);
        }

        [Fact]
        public void ExistingObjectGivesTicksAndSizeAndDownloads()
        {
            var source = Path.Combine(_root, "iaas-bucket", "template.vhd");
            File.WriteAllText(source, "disk image bytes");
            var stamp = new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc);
            File.SetLastWriteTimeUtc(source, stamp);
            var s3 = new HcAwsS3("secret", "AKIDEXAMPLE");

            string ticks = null, size = null;
            Assert.True(s3.IsIaaSBucketFileExist("iaas-bucket", "template.vhd", ref ticks, ref size));
            // "disk image bytes" is 16 characters in UTF-8, so the size reads "16".
            Assert.Equal("16", size);
            // new DateTime(ticks) has unspecified kind, which ToUniversalTime treats as local. The
            // check therefore holds only if the wrapper returns local-time ticks. The stamp has
            // whole seconds, so it survives the second-precision Last-Modified header.
            Assert.Equal(stamp, new DateTime(long.Parse(ticks)).ToUniversalTime());

            var target = Path.Combine(_root, "downloaded.vhd");
            Assert.True(s3.FetchIaaSBucketFile("iaas-bucket", "template.vhd", target));
            Assert.Equal("disk image bytes", File.ReadAllText(target));
        }

        [Fact]
        public void MissingObjectThrowsNotFound()
        {
            string ticks = null, size = null;
            var s3 = new HcAwsS3("secret", "AKIDEXAMPLE");
            // A 404 comes back as an AmazonS3Exception with NotFound rather than as a false
            // return, and ticks stays unset.
            var ex = Assert.Throws<AmazonS3Exception>(() => s3.IsIaaSBucketFileExist("iaas-bucket", "absent.vhd", ref ticks, ref size));
            Assert.Equal(HttpStatusCode.NotFound, ex.StatusCode);
            Assert.Null(ticks);
        }
    }
}

/*
 * Wraps the file operations the engine needs: checking Authenticode signatures, extracting a cab
 * archive to text, moving and deleting files, and writing the runtime config as JSON. A signature
 * check builds an X.509 chain for the signing certificate, ignoring time validity. It counts as
 * Verified only when the chain builds and the first element's subject contains the expected
 * organisation name. Cab extraction runs expand.exe through IProcessClient into a random temp
 * file, reads the file back and deletes it.
 */
using CertifiedVersionEngine.Process;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace CertifiedVersionEngine.FileSystem
{
    /// <summary>
    /// Starts as Unknown with an empty chain; ValidateFileSignature replaces the status on every
    /// path that returns.
    /// </summary>
    public class SignatureVerificationResult
    {
        public string Message { get; set; }
        public SignatureVerificationStatus SignatureVerificationStatus { get; set; }
        public List<string> CertificateChain { get; set; }

        public SignatureVerificationResult()
        {
            SignatureVerificationStatus = SignatureVerificationStatus.Unknown;
            CertificateChain = new List<string>();
        }
    }

    public class FileSystemClient : IFileSystemClient
    {
        private readonly IProcessClient _processClient;

        public FileSystemClient(IProcessClient processClient)
        {
            _processClient = processClient;
        }

        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public SignatureVerificationResult ValidateFileSignature(string filePath)
        {
            if (!FileExists(filePath))
            {
                // A missing file throws before the try, so it is never reported as NotSigned.
                throw new FileNotFoundException($"Could not find file '{filePath}'.");
            }

            var result = new SignatureVerificationResult();

            try
            {
                // CreateFromSignedFile throws when the file has no embedded signature, and the
                // catch below turns that, or any other failure in this block, into NotSigned.
                // IgnoreNotTimeValid lets an expired or not-yet-valid certificate still form a
                // valid chain.
                using (var x509certificate = X509Certificate.CreateFromSignedFile(filePath))
                using (var x509Certificate2 = new X509Certificate2(x509certificate))
                using (var x509Chain = new X509Chain(useMachineContext: false)
                {
                    ChainPolicy = new X509ChainPolicy()
                    {
                        VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid,
                    }
                })
                {
                    // Build returns false for chain problems other than time validity, and
                    // ChainStatus then lists the reasons.
                    var isValid = x509Chain.Build(x509Certificate2);
                    var chainElements = x509Chain.ChainElements.GetEnumerator();

                    // Element 0 is the signing certificate, followed by its issuers up to the
                    // root.
                    while (chainElements.MoveNext())
                    {
                        var chainElement = chainElements.Current;
                        result.CertificateChain.Add(chainElement.Certificate.Subject);
                    }

                    // A substring match on the signer's subject, so a chain that builds cleanly to
                    // another organisation is still Untrusted.
                    if (isValid && result.CertificateChain.Count > 0 && result.CertificateChain[0].Contains("O=Northwind Labs"))
                    {
                        result.SignatureVerificationStatus = SignatureVerificationStatus.Verified;
                    }
                    else
                    {
                        result.SignatureVerificationStatus = SignatureVerificationStatus.Untrusted;
                        var result1 = x509Chain.ChainStatus.ToList();
                        // A chain that builds cleanly but has the wrong subject has no status
                        // entries, so it gets the generic message instead.
                        if (result1.Count > 0)
                        {
                            // Two chain problems give the message "first reason;second reason".
                            result.Message = string.Join<string>(';', result1.Select(t => t.StatusInformation).ToArray());
                        }
                        else
                        {
                            result.Message = "File not signed by Northwind.";
                        }
                    }
                }
            }
            catch (Exception)
            {
                result.SignatureVerificationStatus = SignatureVerificationStatus.NotSigned;
                result.Message = "No signature found.";
            }

            LogSignatureVerificationResult(filePath, result);
            return result;
        }

        /// <summary>
        /// The status goes to the Information log, while the certificate subjects go only to the
        /// Debug log.
        /// </summary>
        private static void LogSignatureVerificationResult(string filePath, SignatureVerificationResult result)
        {
            Serilog.Log.Information($"Signature verification for '{filePath}'");
            Serilog.Log.Information($"status: {result.SignatureVerificationStatus}");
            Serilog.Log.Debug("CertificateChain:");
            foreach (var i in result.CertificateChain)
            {
                Serilog.Log.Debug($"{i}");
            }

            if (!string.IsNullOrEmpty(result.Message))
            {
                Serilog.Log.Information("Message: " + result.Message);
            }
        }

        public string LoadFromCabFile(string filePath)
        {
            if (!FileExists(filePath))
            {
                throw new FileNotFoundException($"Could not find file '{filePath}'.");
            }

            // GetRandomFileName only produces a name, without creating the file; expand.exe
            // creates the file at that path.
            string tmpFilePass = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            var p = _processClient.Setup(new ProcessStartInfo()
            {
                FileName = "C:\\Windows\\system32\\expand.exe",
                ArgumentList = { filePath, tmpFilePass },
                CreateNoWindow = true
            });

            p.Start();
            // Waits for expand.exe to exit so the output file is complete before it is read.
            p.WaitForExit();

            string result = File.ReadAllText(tmpFilePass);
            File.Delete(tmpFilePass);

            return result;
        }

        public void MoveFile(string sourceFilePath, string targetFilePath)
        {
            try
            {
                // Overwrites an existing target. Only IOException and UnauthorizedAccessException
                // are logged before rethrowing; other exceptions propagate without a log entry.
                File.Move(sourceFilePath, targetFilePath, true);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Serilog.Log.Debug($"Unable to move file '{sourceFilePath}' to '{targetFilePath}'. {ex.Message}");
                throw;
            }
        }

        public void SaveConfigFile(string runtimeConfigFilePath, string engineMutexId, int webServerPort, string certificateThumbprint)
        {
            try
            {
                // Properties serialise in the order written, for example
                // {"webServerPort":5000,"certificateThumbprint":"…","engineMutexId":"cve-abc"},
                // and an existing file is overwritten.
                File.WriteAllText(runtimeConfigFilePath, JsonConvert.SerializeObject(new
                {
                    webServerPort = webServerPort,
                    certificateThumbprint = certificateThumbprint,
                    engineMutexId = engineMutexId
                }));
            }
            catch(IOException ex)
            {
                // The path is logged at Error level and the exception text only at Debug.
                Serilog.Log.Error($"Unable to save config file '{runtimeConfigFilePath}'.");
                Serilog.Log.Debug(ex.Message);
                throw;
            }
        }

        public void DeleteFile(string filePath)
        {
            try
            {
                // File.Delete does not throw for an absent file; IOException covers cases such as
                // a file in use.
                File.Delete(filePath);
            }
            catch (IOException ex)
            {
                Serilog.Log.Debug(ex.Message);
                throw;
            }
        }
    }
}

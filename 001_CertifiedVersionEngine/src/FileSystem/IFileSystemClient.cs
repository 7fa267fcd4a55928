/*
 * Abstracts existence checks, signature validation, cab extraction, moves, deletes and runtime
 * config writes behind an interface, so callers never touch the file system directly.
 */
namespace CertifiedVersionEngine.FileSystem
{
    public interface IFileSystemClient
    {
        bool FileExists(string filePath);
        SignatureVerificationResult ValidateFileSignature(string filePath);
        string LoadFromCabFile(string filePath);
        void MoveFile(string sourceFilePath, string targetFilePath);
        void SaveConfigFile(string runtimeConfigFilePath, string engineMutexId, int webServerPort, string certificateThumbprint);
        void DeleteFile(string filePath);
    }
}

/*
 * Reads objects from S3 buckets in the US East 1 region, using an access key pair stored at
 * construction. Each call builds a new client from those keys. It then either copies an object's
 * metadata into two ref strings or writes the object to a local file.
 */
using System;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;

namespace BRARENEX.Workflow.Amazon
{
    public class HcAwsS3
    {
        private string _mSecretAccessKey;
        private string _mAccessKeyId;

        /// <summary>
        /// The secret comes first here, but GetAmazonCredentials passes the key id first, the order
        /// BasicAWSCredentials takes.
        /// </summary>
        public HcAwsS3(string secretAccessKey, string accessKeyId)
        {
            _mSecretAccessKey = secretAccessKey;
            _mAccessKeyId = accessKeyId;
        }

        public BasicAWSCredentials GetAmazonCredentials()
        {
            return new BasicAWSCredentials(_mAccessKeyId, _mSecretAccessKey);
        }

        public AmazonS3Client GetAmazonS3Client()
        {
            var awsCredentials = GetAmazonCredentials();
            return new AmazonS3Client(awsCredentials, RegionEndpoint.USEast1);
        }

        public bool IsIaaSBucketFileExist(String bucketName, String fileName, ref String modificationTime, ref String filesize)
        {
            var client = GetAmazonS3Client();
            var metaData = client.GetObjectMetadata(new GetObjectMetadataRequest
            {
                BucketName = bucketName,
                Key = fileName
            });

            // Ticks counts 100-nanosecond intervals since 0001-01-01, so the caller gets an
            // integer string rather than a formatted date.
            modificationTime = metaData.LastModified.Ticks.ToString();
            filesize = metaData.ContentLength.ToString();

            // Nothing is caught, so a missing object or failed request surfaces as an exception,
            // never as false.
            return true;
        }

        public bool FetchIaaSBucketFile(String bucketName, string fileName, string filePath)
        {
            var client = GetAmazonS3Client();
            var metaData = client.GetObject(new GetObjectRequest
            {
                BucketName = bucketName,
                Key = fileName
            });
            metaData.WriteResponseStreamToFile(filePath);

            return true;
        }
    }
}

/*
 * Produces sequential file names of eight upper-case hexadecimal digits plus an extension,
 * counting up from 00000000. NextFileName is synchronized on the instance, so concurrent callers
 * on one generator each get a distinct name.
 */
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class FileNameGenerator
    {
        /// <summary>
        /// Digit table for base 16; MAPPING.Length, which is 16, serves as the radix.
        /// </summary>
        internal static readonly char[] MAPPING = new char[] {'0', '1', '2', '3' , '4', '5', '6', '7', 
            '8',  '9', 'A', 'B', 'C', 'D', 'E', 'F'};
        internal const string BACKUP_EXTENSION = ".bak";
        internal const string DEPLOYMENT_EXTENSION = ".dat";
        private string m_CurrentFileName;
        private uint m_CurrentFileNumber;
        private string m_FileExtension;
        
        internal FileNameGenerator() : this(BACKUP_EXTENSION)
        {
        }

        internal FileNameGenerator(string fileExtension)
        {
            // m_FileExtension is still null at this point, so the stored initial name is just the
            // digits. The first NextFileName call replaces it.
            this.m_CurrentFileName = GenerateFileName();
            this.m_FileExtension = fileExtension;
        }

        /// <summary>
        /// Stops at uint.MaxValue, so the last name handed out is FFFFFFFE plus the extension.
        /// </summary>
        private void CheckFileNumber()
        {
            if ((this.m_CurrentFileNumber == uint.MaxValue))
            {
                throw new FileNotFoundException();
            }
        }

        private string GenerateFileName()
        {
            // Capacity and maximum are both 4 + 8 = 12. An extension longer than four characters
            // exceeds the maximum when appended and throws ArgumentOutOfRangeException.
            StringBuilder fileName = new StringBuilder(BACKUP_EXTENSION.Length + 8, BACKUP_EXTENSION.Length + 8);
            uint curFileNumber = m_CurrentFileNumber;
            uint nMappingLength = (uint)MAPPING.Length;
            for (int i = 0; i < 8; i++)
            {
                // Builds digits from least significant to most by inserting at the front. For
                // example, 26 gives 26 % 16 = 10, which is 'A', then 26 / 16 = 1, which is '1',
                // then zeros: 0000001A.
                fileName.Insert(0, MAPPING[curFileNumber % nMappingLength]);
                curFileNumber = curFileNumber / nMappingLength;
            }
            fileName.Append(m_FileExtension);
            return fileName.ToString();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal string NextFileName()
        {
            CheckFileNumber();
            m_CurrentFileName = GenerateFileName();
            // The name uses the number before the increment, so the first call yields 00000000.
            m_CurrentFileNumber++;
            return m_CurrentFileName;
        }

    }
}

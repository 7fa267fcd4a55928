/*
 * Exposes one binary column of the reader's current row as a forward-only readable Stream. Read
 * pulls successive chunks through SqlDataReader.GetBytes from a running byte offset and stops at
 * the size passed to the constructor, which is also what Length reports. The stream owns the
 * reader, so closing or disposing the stream closes or disposes the reader too.
 */
using System;
using System.IO;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// A stream that wrap around SqlDataReader.GetBytes
    /// </summary>
    internal class DBColumnStream : System.IO.Stream
    {
        private SqlDataReader m_sdr;
        private int m_column;
        /// <summary>
        /// Column byte position where the next GetBytes call starts; it only moves forward.
        /// </summary>
        private long m_offset;
        /// <summary>
        /// Byte count supplied by the caller. Read treats it as the end of the data, whatever the
        /// column actually holds.
        /// </summary>
        private long m_streamSize;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sdr">SqlDataReader that contains the stream</param>
        /// <param name="column">column index, zero based</param>
        /// <param name="streamSize">size of stream</param>
        public DBColumnStream(SqlDataReader sdr, int column, int streamSize)
        {
            m_sdr = sdr;
            m_column = column;
            m_offset = 0;
            m_streamSize = streamSize;
        }
        #region public methods and properties

        public override void Close()
        {
            // Nulling the reader after closing it makes the later Dispose(true), reached through
            // base.Close, skip a second release.
            if (m_sdr != null)
                m_sdr.Close();
            m_sdr = null;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_sdr != null)
                {
                    m_sdr.Dispose();
                    m_sdr = null;
                }
            }
            base.Dispose(disposing);
        }

        public override bool CanRead
        {
            get { throw new NotImplementedException(); }
        }

        public override bool CanSeek
        {
            get { throw new NotImplementedException(); }
        }

        public override bool CanWrite
        {
            get { throw new NotImplementedException(); }
        }

        public override void Flush()
        {
            throw new NotImplementedException();
        }

        public override long Length
        {
            get { return m_streamSize; }
        }

        public override long Position
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Bytes still unread. For example, with size 10 and offset 8, lenLeft is 2, so a
            // request for 4 bytes asks GetBytes for only 2. Once the offset reaches the size, Read
            // returns 0.
            int lenLeft = (int)(m_streamSize - m_offset);

            if (lenLeft > 0)
            {
                long lenRead = m_sdr.GetBytes(m_column, m_offset, buffer, offset, Math.Min(lenLeft, count));
                // Advance by what GetBytes actually returned, which may be fewer bytes than
                // requested, so the next Read resumes at the right place.
                m_offset += lenRead;
                return checked((int)lenRead);
            }

            return 0;
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw new NotImplementedException();
        }

        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}

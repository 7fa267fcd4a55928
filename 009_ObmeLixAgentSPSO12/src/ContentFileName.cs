/*
 * Hands out numbered .dat paths under one directory, numbering from 0 and rising by one per call.
 */
namespace ObmeLix.Agent.SPSO12 {
    internal class ContentFileName {
        int m_id = 0;
        string m_dir;

        public ContentFileName(string dir) {
            m_dir = dir;
        }
        public string Next() {
            return string.Format("{0}/{1}.dat", m_dir, m_id++);
        }
    }
}

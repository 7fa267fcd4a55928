/*
 * Base for security exports that run one SQL command and, when it returns a row, write a single
 * manifest element named by the tag passed to the constructor. Subclasses fill in the command
 * through SetupSqlQuery and write the element's content in ProcessElement, which Run calls with
 * the reader already on the first row.
 */
using System.Data.SqlClient;
using System.Web;
using System.Security.Cryptography;
using ObmeLix.Agent.SPSO12;
using Microsoft.Win32;


namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal abstract class SqlExport
    {	
        protected ExportObject m_eo;
        protected ExportContext m_context;
        private string m_strTag;

        public SqlExport(ExportContext context, ExportObject eo, string strTag)
        {
            m_context = context;
            m_strTag = strTag;
            m_eo = eo;
        }

        protected virtual bool ShouldRun()
        {
            DLExportSettings exportSettings = m_context.ExportSettings;
            // Runs only when security export is set to All or WssOnly. Any other setting makes Run
            // a no-op.
            return (exportSettings.IncludeSecurity == DLIncludeSecurity.All ||
                exportSettings.IncludeSecurity == DLIncludeSecurity.WssOnly);
        }

        public virtual void ProcessElement(SqlDataReader reader)
        {}

        public virtual void Run()
        {
            if (this.ShouldRun())
            {
                using(SqlCommand comm = m_context.SqlSession.CreateSqlCommand() )
                {
                    SetupSqlQuery(comm);
                    using(SqlDataReader reader = comm.ExecuteReader())
                    {
                        // With no rows the element is omitted entirely, so an empty result leaves
                        // no trace in the manifest.
                        if(reader.Read())
                        {
                            m_context.Xtw.WriteStartElement(m_strTag, "urn:deployment-manifest-schema");
                            ProcessElement(reader);
                            m_context.Xtw.WriteEndElement();      // end of inner tag
                        }
                        reader.Close();
                    }
                }
            }
        }

        public virtual void SetupSqlQuery(SqlCommand comm) 
        {}
    }
 }

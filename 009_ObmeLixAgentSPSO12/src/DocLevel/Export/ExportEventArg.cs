/*
 * Carries a processed-object count and an ExportStatus for export progress events; both are fixed
 * at construction, and the status-only constructor leaves ObjectProcessed at zero.
 */
using System;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{	
	/// <summary>
	/// ExportEventArg stores the required information for ExportProgress event.
	/// </summary>
	public sealed class ExportEventArg : EventArgs 
	{
		private int m_processedObjs;
		private ExportStatus m_status;
       
		public ExportEventArg(int processed, ExportStatus status)
        {
            m_processedObjs = processed;
            m_status = status;
        }

        public ExportEventArg(ExportStatus status)
        {
            m_status = status;
        }

        public int ObjectProcessed
		{ 
			get
			{
				return m_processedObjs;
			}
		}

        public ExportStatus Status
		{
			get 
			{ 
				return m_status;
			}
		}
	}
}

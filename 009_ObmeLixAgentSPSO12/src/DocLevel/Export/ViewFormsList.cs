using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	/// <summary>
	/// Stores the information about all the views and forms in the site.
	/// This information can then latter be used to identify if a file is a view or a form
	/// </summary>

	internal class ViewFormsList
	{
		/// <summary>
		/// Written under the temp location as ViewFormsList.xml.
		/// </summary>
		private FileInfo m_ViewFormsFile;
		private Dictionary<Guid ,WebPartType> m_ViewFormsList = new Dictionary<Guid ,WebPartType>();

		public ViewFormsList(string tempLocation) 
		{
			m_ViewFormsFile = new FileInfo(Path.Combine(tempLocation, "ViewFormsList.xml"));
		}

		/// <summary>
		/// Plain files are not recorded, and a duplicate id keeps the first type it was added with.
		/// </summary>
		public void AddViewOrForms(Guid id, WebPartType type)
		{
			// Since all view and forms are not stored in the grid component we cannot store this information in our local db.
			// However until we fix the grid component we will use the view and forms necessary for export and verify
			if(type != WebPartType.File && !m_ViewFormsList.ContainsKey(id))
			{
				m_ViewFormsList.Add(id, type);
			}
		}

		public bool IsViewOrForms(Guid id)
		{
			// Since all view and forms are not stored in the grid component we cannot store this information in our local db.
			// However until we fix the grid component we will use the view and forms necessary for export and verify
			return m_ViewFormsList.ContainsKey(id);
		}

		public void Serialize()
		{
			// Nothing is written when no views or forms were recorded, so a previous file stays
			// untouched.
			if((m_ViewFormsList != null) && (m_ViewFormsList.Count != 0))
			{
				FileStream viewsListStream = null;
				XmlTextWriter xtw = null;

				if (!m_ViewFormsFile.Exists)
				{
					m_ViewFormsFile.Create().Close();
				}

				try
				{
					// FileMode.Create truncates any earlier content.
					viewsListStream = m_ViewFormsFile.Open(FileMode.Create, FileAccess.ReadWrite);
					// Use UTF8 encoding
					xtw = new XmlTextWriter(viewsListStream, System.Text.Encoding.UTF8);
					xtw.Formatting = Formatting.Indented;
					xtw.Indentation = 4;

					xtw.WriteStartDocument();
					xtw.WriteStartElement("ViewFormsList", "urn:deployment-viewformlist-schema");                       
					// Start writing the views and forms

					IDictionaryEnumerator en = (IDictionaryEnumerator)m_ViewFormsList.GetEnumerator();
					while(en.MoveNext())
					{
						xtw.WriteStartElement("ViewForm");

						xtw.WriteAttributeString("Id", en.Key.ToString());
						xtw.WriteAttributeString("Type", en.Value.ToString());
						xtw.WriteEndElement();
					}
				}
				finally
				{
					if(xtw != null)
					{
						// The root and document are closed in finally so the file stays
						// well-formed even if writing an entry fails.
						xtw.WriteEndElement();
						xtw.WriteEndDocument();
						xtw.Close();
					}

					if (viewsListStream != null)
					{
						viewsListStream.Close();
					}
				}
			}
		}

	}
}

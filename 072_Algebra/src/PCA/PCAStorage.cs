/*
 * Bundles a settings object and a data collection so both can be written to one XML file and read
 * back. Save exports the whole object under a "data" root element with tab indentation. Load
 * parses the file and rebuilds the object from the document element.
 */
using System;

namespace Algebra.PCA
{
	using EPO.Framework.Objects;

	[ShortTypeName("PCAStorage")]
	public class PCAStorage
	{
		WinForms.PCACollectionControlSettings settings = null;
		/// <summary>
		/// Starts as an empty collection, so a storage built with the parameterless constructor has
		/// a non-null Data, while Settings stays null until assigned.
		/// </summary>
		PCADataCollection data = new PCADataCollection();

		public PCAStorage()
		{}

		public PCAStorage(WinForms.PCACollectionControlSettings settings, PCADataCollection data)
		{
			this.settings = settings;
			this.data = data;
		}

		[Field]
		public WinForms.PCACollectionControlSettings Settings
		{
			get
			{
				return this.settings;
			}
			set
			{
				this.settings = value;
			}
		}

		[Field]
		public PCADataCollection Data
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
			}
		}

		public static PCAStorage Load(string fileName)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// A null resolver stops XmlDocument from fetching external DTDs or entities referenced
			// by the file while it parses.
			doc.XmlResolver = null;
			doc.Load(fileName);
			// The cast throws InvalidCastException if the builder returns an object of another
			// type.
			return (PCAStorage)XmlBuilder.BuildFromXml((System.Type)null,doc.DocumentElement );
		}

		public void Save(string fileName)
		{
			using ( System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(fileName,System.Text.Encoding.UTF8) )
			{
				writer.Indentation = 1;
				writer.IndentChar = '\t';
				writer.Formatting  = System.Xml.Formatting.Indented;
				XmlExporter.ExportToXml(writer,"data",this);
			} 
		}
	}
}

using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.Win32;
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	#region MetaInfoProperty

	/// <summary>
	/// One named, typed value in an item's metadata, which can be read from serialized data or XML
	/// and written back out.
	/// </summary>
	internal class MetaInfoProperty
	{
		#region Properties
		public MetaInfoProperty()
		{
			this.Access = MetaInfoAccess.ReadWrite;
			this.Type = MetaInfoValueType.String;
			this.Id = Guid.Empty;
		}

		/// <summary>
		/// Creates a new instance of <see cref="MetaInfoProperty"/> using the
		/// serialized data in the <see cref="System.Runtime.Serialization.SerializationInfo"/> 
		/// </summary>
		/// <param name="infoHelper">
		/// The helper wrapping the <see cref="System.Runtime.Serialization.SerializationInfo"/> containing the serialized data.
		/// </param>
		public MetaInfoProperty(SerializationInfoHelper infoHelper)
		{
			// A missing Access or Type falls back to ReadWrite and String, so older records
			// without these keys still load.
			var info = infoHelper.Info;
			this.Name = info.GetString("Name");

			if (!infoHelper.Contains("Access"))
			{
				this.Access = MetaInfoAccess.ReadWrite;
			}
			else
			{
				// Enum.Parse throws on an unknown name, so a bad Access or Type value fails the
				// whole property rather than falling back.
				this.Access = (MetaInfoAccess)Enum.Parse(typeof(MetaInfoAccess), info.GetString("Access"));
			}

			if (!infoHelper.Contains("Type"))
			{
				this.Type = MetaInfoValueType.String;
			}
			else
			{
				this.Type = (MetaInfoValueType)Enum.Parse(typeof(MetaInfoValueType), info.GetString("Type"));
			}

			// An unparsable Id is treated as no Id at all, so Guid.Empty means "none" throughout.
			if (infoHelper.Contains("Id"))
			{
				try
				{
					this.Id = new Guid(info.GetString("Id"));
				}
				catch
				{
					this.Id = Guid.Empty;
				}
			}

			// With no Value key, Value stays null whatever the declared Type.
			if (!infoHelper.Contains("Value"))
			{
				return;
			}

			// The value is read with the getter that matches the declared Type, so Type must be
			// set before this point.
			switch (this.Type)
			{
				case MetaInfoValueType.Integer:
					this.Value = info.GetInt32("Value");
					break;
				case MetaInfoValueType.Time:
				case MetaInfoValueType.FileSystemTime:
					this.Value = info.GetDateTime("Value");
					break;
				case MetaInfoValueType.Empty:
					this.Value = String.Empty;
					break;
				default:
					this.Value = info.GetString("Value");
					break;
			}
		}

		/// <summary>
		/// Creates a new instance of <see cref="MetaInfoProperty"/> using the
		/// Xml data in the <see cref="System.Xml.XmlElement"/> 
		/// </summary>
		/// <param name="element">
		/// The <see cref="XmlElement"/> containing the Xml data.
		/// </param>
		public MetaInfoProperty(XmlElement element)
		{
			// GetAttribute returns an empty string for a missing Name, never null.
			this.Name = element.GetAttribute("Name");

			if (!element.HasAttribute("Access"))
			{
				this.Access = MetaInfoAccess.ReadWrite;
			}
			else
			{
				this.Access = (MetaInfoAccess)Enum.Parse(typeof(MetaInfoAccess), element.GetAttribute("Access"));
			}

			if (!element.HasAttribute("Type"))
			{
				this.Type = MetaInfoValueType.String;
			}
			else
			{
				this.Type = (MetaInfoValueType)Enum.Parse(typeof(MetaInfoValueType), element.GetAttribute("Type"));
			}

			if (element.HasAttribute("Id"))
			{
				try
				{
					this.Id = new Guid(element.GetAttribute("Id"));
				}
				catch
				{
					this.Id = Guid.Empty;
				}
			}

			if (!element.HasAttribute("Value"))
			{
				return;
			}

			switch (this.Type)
			{
				case MetaInfoValueType.Integer:
					// Invariant formats are used so that a value written on one machine parses the
					// same way under any culture.
					this.Value = int.Parse(element.GetAttribute("Value"), NumberFormatInfo.InvariantInfo);
					break;
				case MetaInfoValueType.Time:
				case MetaInfoValueType.FileSystemTime:
					this.Value = DateTime.Parse(element.GetAttribute("Value"), DateTimeFormatInfo.InvariantInfo);
					break;
				case MetaInfoValueType.Empty:
					this.Value = String.Empty;
					break;
				default:
					this.Value = element.GetAttribute("Value");
					break;
			}
		}

		/// <summary>
		/// Creates a new instance of <see cref="MetaInfoProperty"/> using the
		/// the specified name and value.
		/// </summary>
		/// <param name="name">
		/// The name of the property.
		/// </param>
		/// <param name="value">
		/// The value of the property.
		/// </param>
		public MetaInfoProperty(string name, Object value)
		{
			this.Access = MetaInfoAccess.ReadWrite;
			this.Id = Guid.Empty;
			this.Name = name;
			// The Type is inferred from the runtime type of the value.
			this.Type = MetaInfoHandler.ConvertObjectTypeToMataInfoType(value);
			this.Value = value;
		}

		/// <summary>
		/// Serializes the <see cref="MetaInfoProperty"/> object data.
		/// </summary>
		/// <param name="info">
		/// The <see cref="SerializationInfo"/> in which to store the serialized
		/// object data.
		/// </param>
		public void Serialize(System.Runtime.Serialization.SerializationInfo info)
		{
			// NoAccess properties write nothing at all, not even their Name.
			if (this.Access != MetaInfoAccess.NoAccess)
			{
				info.AddValue("Name", this.Name);
				// IntegerVector is written as String, so after a round trip through the
				// SerializationInfo constructor the value comes back as a plain string.
				if (this.Type == MetaInfoValueType.IntegerVector)
					info.AddValue("Type", MetaInfoValueType.String.ToString());
				else
					info.AddValue("Type", this.Type.ToString());
				info.AddValue("Access", this.Access.ToString());
				info.AddValue("Value", this.Value);
				// Id is written only when one is set, which pairs with the Guid.Empty default when
				// reading.
				if (this.Id != Guid.Empty)
					info.AddValue("Id", this.Id);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="MetaInfoAccess"/> to the value.
		/// </summary>
		public MetaInfoAccess Access
		{
			get { return this.m_Access; }
			set { this.m_Access = value; }
		}
		private MetaInfoAccess m_Access;

		/// <summary>
		/// Gets or sets the <see cref="System.Guid"/> that specifies the Id of 
		/// the MetaInfo property.
		/// </summary>
		public Guid Id
		{
			get { return this.m_Id; }
			set { this.m_Id = value; }
		}
		private Guid m_Id;

		/// <summary>
		/// Gets or sets the <see cref="String"/> that specifies the name of 
		/// the MetaInfo property.
		/// </summary>
		public string Name
		{
			get { return this.m_Name; }
			set { this.m_Name = value; }
		}
		private string m_Name;

		/// <summary>
		/// Gets or sets the string format of the <see cref="MetaInfoProperty"/>
		/// object.
		/// </summary>
		/// <returns>
		/// The string format of the <see cref="MetaInfoProperty"/> object.
		/// </returns>
		public string TheString
		{
			// This is built once and cached, so changing Name, Type, Access or Value later does
			// not update it unless the setter clears or replaces it.
			get
			{
				if (this.m_String == null)
				{
					// The layout is name, colon, type char, access char, pipe, value, then CRLF,
					// for example "Title:SW|Doc\r\n" if the chars are S and W.
					this.m_String =
							this.Name + ":" +
							MetaInfoHandler.ConvertTypeToChar(this.Type) +
							MetaInfoHandler.ConvertAccessToChar(this.Access) +
							"|" +
							this.Value + "\r\n";
				}
				return this.m_String;
			}
			internal set { this.m_String = value; }
		}
		private string m_String;

		/// <summary>
		/// Gets or sets the <see cref="MetaInfoValueType"/> that specifies 
		/// the type of the value property.
		/// </summary>
		public MetaInfoValueType Type
		{
			get { return this.m_Type; }
			set { this.m_Type = value; }
		}
		private MetaInfoValueType m_Type;

		/// <summary>
		/// Gets or sets the <see cref="Object"/> that specifies the value of 
		/// the MetaInfo property.
		/// </summary>
		public Object Value
		{
			get { return this.m_Value; }
			set { this.m_Value = value; }
		}
		private Object m_Value;

		/// <summary>
		/// Values other than string, DateTime, int and bool are passed on as invariant-culture
		/// text, and a Boolean held as a string is parsed to bool.
		/// </summary>
		public object ValueForWebProperties
		{
			get
			{
				if (this.Value != null)
				{
					Type type = this.Value.GetType();
					if (type != typeof(string) && type != typeof(DateTime) && type != typeof(int) && type != typeof(bool))
						return string.Format(CultureInfo.InvariantCulture, "{0}", this.Value);
					else if (type == typeof(string) && this.Type == MetaInfoValueType.Boolean)
						return bool.Parse((string)this.Value);
					else
						return this.Value;
				}
				return this.Value;
			}
		}
		#endregion
	}
	#endregion
}

/*
 * Turns a form row held in a DataRow into export values. Only rows whose column 19 is nonzero
 * produce output: they are registered with the context's ViewForms under their Guid as Forms and
 * written as Name, Type, Url, Flags and FileId. Any other row leaves the SerializationInfo empty.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	class FormSerializer : ExportSerializer
	{
		public FormSerializer(ExportContext context) :
			base(context)
		{
		}

		protected void GetDataFromDataSet(object obj, SerializationInfo info)
		{
			DataRow form = (DataRow)obj;
			if ((int)form.ItemArray[19] != 0)
			{
				Guid id = new Guid(form.ItemArray[0].ToString());
				m_context.ViewForms.AddViewOrForms(id, WebPartType.Forms);
				info.AddValue("Name", id);

				// Column 2 must hold a boxed byte or the cast throws. A page type other than the
				// three form kinds leaves Type as an empty string.
				PageType type = (PageType)Convert.ToInt32((byte)form.ItemArray[2]);
				string typeName = String.Empty;
				switch (type)
				{
					case PageType.PAGE_DISPLAYFORM:
						typeName = "DisplayForm";
						break;

					case PageType.PAGE_EDITFORM:
						typeName = "EditForm";
						break;

					case PageType.PAGE_NEWFORM:
						typeName = "NewForm";
						break;
				}
				info.AddValue("Type", typeName);
				info.AddValue("Url", form.ItemArray[15]);
				info.AddValue("Flags", form.ItemArray[3]);
				info.AddValue("FileId", form.ItemArray[24]);
			}
		}

		public override void GetObjectData(object obj, SerializationInfo info)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			if (!(obj is DataRow))
				throw new InvalidOperationException();

			this.GetDataFromDataSet(obj, info);
		}
	}
}

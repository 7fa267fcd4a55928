/*
 * Serializes one web into SerializationInfo values. GetObjectData hands off to
 * GetDataFromObjectModel, which first checks that the export object carries a DLRWeb. It then
 * writes the web's settings, its scrubbed property bag and its web-scoped event receivers, in that
 * order. Finally it registers the web's features, language and template with the export context.
 * Group ids found in five association properties are added to the data cache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	internal class WebSerializer : ExportSerializer
	{
		public WebSerializer(ExportContext context):base(context)
		{			
		}

		/// <summary>
		/// Throws DLException when obj is not an ExportObject or its SPObject is not a DLRWeb,
		/// before anything is written.
		/// </summary>
		private void GetDataFromObjectModel(object obj, SerializationInfo info)
		{
			ExportObject exportObj = obj as ExportObject;
			if (exportObj == null)
			{
				throw new DLException("Obj is null in GetObjectData()");
			}

			DLRWeb web = exportObj.SPObject as DLRWeb;
			if (web == null)
			{
				throw new DLException("Web object is null");
			}

			this.HandleMetaInfo(exportObj, web, info);
			this.HandleProperities(web.MetaInfo, info);
			this.HandleEventReceiver(web, info);
			// Features, language and template are registered only after all info values were
			// added; an exception above skips them.
			m_context.HandleFeatures(web.SiteId, web.Id);

			m_context.RequirementsManager.AddLanguage(web.LanguageId);
			string webTemplateName = m_context.TemplateManager.GetWebTemplateName(web);
			m_context.RequirementsManager.AddWebTemplate(web.WebTemplateId, webTemplateName, web.LanguageId);
		}

		/// <summary>
		/// Writes the web's settings, turning null CSS, JS and logo-description strings into empty
		/// ones. LocaleId feeds both CurrencyLocaleId and RegionalSettingsLocaleId.
		/// </summary>
		private void HandleMetaInfo(ExportObject exportObj, DLRWeb web, SerializationInfo info)
		{
			info.AddValue("Id", web.Id);
			info.AddValue("Name", web.Name);			
			info.AddValue("Description", web.Description);			
			info.AddValue("Locale", web.LocaleStr);
			info.AddValue("CurrencyLocaleId", web.LocaleId);
			info.AddValue("Language", web.LanguageId);
			info.AddValue("TimeZoneId", web.TimeZoneId);
			info.AddValue("Time24", web.Time24);
			info.AddValue("CalendarType", web.CalendarType);
			info.AddValue("AdjustHijriDays", web.AdjustHijriDays);
			info.AddValue("Collation", web.Collation);
			info.AddValue("RegionalSettingsLocaleId", web.LocaleId);
			info.AddValue("AlternateCalendarType", web.AltCalendarType);
			info.AddValue("ShowWeeks", web.ShowWeek);
			info.AddValue("FirstWeekOfYear", web.FirstWeekOfYear);
			info.AddValue("WorkDays", web.WorkDays);
			info.AddValue("WorkDayStartHour", web.WorkDayStartHour);
			info.AddValue("WorkDayEndHour", web.WorkDayEndHour);
			info.AddValue("FirstDayOfWeek", web.FirstDayOfWeek);
			info.AddValue("AlternateHeader", web.AlternateHeaderUrl);			
			info.AddValue("Configuration", web.ProvisionConfig);
			info.AddValue("PresenceEnabled", web.PresenceEnabled);
			info.AddValue("SyndicationEnabled", web.SyndicationEnabled);
			info.AddValue("QuickLaunchEnabled", web.QuickLaunchEnabled);
			info.AddValue("TreeViewEnabled", web.TreeViewEnabled);
			info.AddValue("ParserEnabled", web.ParserEnabled);
			info.AddValue("Provisioned", web.Provisioned);

			// if ParentWeb is null, ParentWeb.ID doesn't work
			string ParentId = exportObj.ParentId.ToString();
			info.AddValue("ParentId", ParentId);
			info.AddValue("IsRootWeb", web.IsRootWeb);
			info.AddValue("Title", web.Title);
			info.AddValue("ServerRelativeUrl", web.Url);
			info.AddValue("WebTemplate", m_context.TemplateManager.GetWebTemplateName(web));
			info.AddValue("AlternateCssUrl", web.AlternateCssUrl == null ? String.Empty : web.AlternateCssUrl);
			info.AddValue("CustomizedCssFiles", web.CustomizedCss == null ? String.Empty : web.CustomizedCss);
			info.AddValue("CustomJSUrl", web.CustomJSUrl == null ? String.Empty : web.CustomJSUrl);
			info.AddValue("IncludeSupportingFolders", web.IncludeSupportingFolders);
			info.AddValue("RootFolderId", web.RootFolderId);
			info.AddValue("SystemCatalogsIncluded", true);
			info.AddValue("ThemeComposite", web.ThemeComposite);
			info.AddValue("SecurityProvider", web.SecurityProvider);
			// A leading slash is always added: a null master URL becomes "/", and
			// "_catalogs/masterpage/x.master" becomes "/_catalogs/masterpage/x.master".
			string masterUrl = "/" + (web.MasterUrl == null ? String.Empty : web.MasterUrl );
			info.AddValue("MasterUrl", masterUrl);
			string customMasterUrl = "/" + (web.CustomMasterUrl == null ? String.Empty: web.CustomMasterUrl);
			info.AddValue("CustomMasterUrl", customMasterUrl);
			// Creation time is stored in UTC.
			info.AddValue("Created", web.TimeCreated.ToUniversalTime());
			info.AddValue("Author", web.Author);
			info.AddValue("SiteLogoUrl", web.SiteLogoUrl);
			info.AddValue("SiteLogoDescription", web.SiteLogoDescription==null ? String.Empty : web.SiteLogoDescription);
			
			// Security values are written only when security is included. RequestAccessEmail
			// always comes from the site's root web, and is empty when the data cache returns no
			// root web.
			if (m_context.ExportSettings.IncludeSecurity != DLIncludeSecurity.None)
			{
				info.AddValue("HasUniqueRoleDefinitions", web.HasUniqueRoleDefinition());
				info.AddValue("HasUniqueRoleAssignments", web.HasUniqueRoleAssignment());

				Guid siteRootId = m_context.Site.RootWebId;
				DLRWeb siteRoot = m_context.DataCache.GetWeb(siteRootId);
				string email = siteRoot == null? String.Empty : siteRoot.RequestAccessEmail;
				// Also only valid for the root web
				info.AddValue("RequestAccessEmail", email);
			}
		}

		/// <summary>
		/// Loads receivers hosted by the web itself, where HostId equals the web id, into a table
		/// named EventReceiver. The Rows collection is added even when it is empty, so
		/// EventReceivers is always present.
		/// </summary>
		private void HandleEventReceiver(DLRWeb web, SerializationInfo info)
		{
			// Get Web scope event receivers from the meta data tables.
			SqlCommand comm = m_context.SqlSession.CreateSqlCommand();

			comm.CommandText = @"select Id, HostId, WebId, Name, HostType, ItemId, Type, SequenceNumber, Assembly, Class, Data, Filter, Credential from EventReceivers where SiteId=@SiteId and WebId=@WebId and HostId = @HostId and HostType=@HostType";
			comm.Parameters.AddWithValue("@SiteId",	web.SiteId);
			comm.Parameters.AddWithValue("@WebId", web.Id);
			comm.Parameters.AddWithValue("@HostId", web.Id);
			comm.Parameters.AddWithValue("@HostType", EventHostType.Web);
			using (SqlDataReader sqlReader = comm.ExecuteReader())
			{
				DataSet ds = new DataSet();
				ds.Locale = CultureInfo.InvariantCulture;
				ds.Load(sqlReader, LoadOption.OverwriteChanges, new string[]{"EventReceiver"});

				info.AddValue("EventReceivers", ds.Tables[0].Rows, typeof(DLREventReceiverDefinitionCollection));
			}
		}    

		/// <summary>
		/// Both branches add Properties, so the value is present even when the table is null or
		/// empty. vti_categories is sorted before it is added, and the five group properties are
		/// scanned for ids afterwards.
		/// </summary>
		private void HandleProperities(object metaInfo, SerializationInfo info)
		{
			MetaInfoHandler webPropertyHandler = new WebMetaInfoHandler(metaInfo);
			webPropertyHandler.ScrubClean();
			Hashtable properties = webPropertyHandler.ToDictionary();
			if ( (properties != null) && (properties.Count > 0) )
			{
				MetaInfoProperty miType = properties["vti_categories"] as MetaInfoProperty;
				if (miType != null)
				{
					miType.Value = SortVtiCategoryValue(miType.Value.ToString());
				}

				info.AddValue("Properties", properties, typeof (Hashtable));

				DealWithGroupsOnExport(properties, "vti_associategroups");
				DealWithGroupsOnExport(properties, "vti_createdassociategroups");
				DealWithGroupsOnExport(properties, "vti_associatevisitorgroup");
				DealWithGroupsOnExport(properties, "vti_associatemembergroup");
				DealWithGroupsOnExport(properties, "vti_associateownergroup");
			}
			else
			{
				info.AddValue("Properties", properties, typeof (Hashtable));
			}
		}

		/// This function is to sort the vti_categories values because between versions the order can change on
		//  import causing the verification against event log to fail.  Sorting will fix this problem.
		private string SortVtiCategoryValue(string vtiCategoryVal)
		{
			List<string> values = new List<string>();
			int startPos=0;

			for (int i = 1; i < vtiCategoryVal.Length; i++) 
			{
				if (vtiCategoryVal[i] == ' ' && vtiCategoryVal[i-1] != '\\')
				{
					string value = vtiCategoryVal.Substring(startPos, i - startPos);
					values.Add(value);
					startPos = i+1;
				}
			}

			if (startPos < vtiCategoryVal.Length)
			{
				string value = vtiCategoryVal.Substring(startPos);
				values.Add(value);
			}

			if (values.Count > 0)
			{
				values.Sort();
				StringBuilder strBldr = new StringBuilder(64);
				foreach (string str in values)
				{
					strBldr.Append(str);
					strBldr.Append(' ');
				}

				// Removes the separator appended after the last token.
				strBldr.Remove(strBldr.Length - 1, 1);

				return strBldr.ToString();
			}

			return vtiCategoryVal;
		}

		/// <summary>
		/// Registers each numeric id from a semicolon-separated property value with the data cache,
		/// and does nothing when the key is absent. NumberStyles.None skips empty, signed or padded
		/// parts, so "3;5;;-7" registers only 3 and 5.
		/// </summary>
		private void DealWithGroupsOnExport(Hashtable properties, string key)
		{
			if (!properties.Contains(key))
			{
				return;
			}

			MetaInfoProperty miAssociateGrps = properties[key] as MetaInfoProperty;
			string strGrpIds = miAssociateGrps.Value as string;
			if (strGrpIds == null)
			{
				// null means not found, between versions this can change based on deployment nodes and
				// other settings.
				return;
			}

			string[] grpIds = strGrpIds.Split(';');
			int grpIdTmp;
			foreach (string grpId in grpIds)
			{
                if (Int32.TryParse(grpId, NumberStyles.None, CultureInfo.InvariantCulture, out grpIdTmp))
                {
					m_context.DataCache.AddUserGroupLookup(grpIdTmp, true);
				}
			}
		}

		/// <summary>
		/// All work is done in GetDataFromObjectModel.
		/// </summary>
		public override void GetObjectData(object obj, SerializationInfo info)
		{
			GetDataFromObjectModel(obj, info);
		}
	}
}

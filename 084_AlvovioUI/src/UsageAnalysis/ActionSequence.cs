/*
 * Serializable record of the user actions collected in one context, with start and end times,
 * saved as XML to a file named per application and per context under Util.DataFolder.
 * MakeForActiveContext starts a live sequence stamped with the active context and the current UTC
 * time.
 */
using System;
using Alvovio.UI.Controls;
using System.Collections.Generic;
using System.Windows.Forms;



namespace Alvovio.UI.UsageAnalysis
{
	[Serializable]
	public class ActionSequence
	{
		public Context Context;
		[System.Xml.Serialization.XmlAttribute]
		public DateTime StartTime;
		[System.Xml.Serialization.XmlAttribute]
		public DateTime EndTime 
		{
			// Until an end time is set the getter returns the current UTC time, so ElapsedSeconds
			// keeps growing; for example, start 10:00:00 and end set to 10:01:30 gives 90 seconds.
			get 
			{
				if (mEndTime != UndefinedTime)
				{
					return mEndTime;
				}
				return DateTime.UtcNow;
			}
			set
			{
				mEndTime = value;
			}
		}
		public double ElapsedSeconds
		{
			get
			{
				return (EndTime - StartTime).TotalSeconds;
			}
		}
		string mAppInfo;
		/// <summary>
		/// Sentinel meaning no end time has been set yet.
		/// </summary>
		private static readonly DateTime UndefinedTime = new DateTime(1900, 1, 1);
		DateTime mEndTime=UndefinedTime;

		public string AppInfo
		{
			get { return mAppInfo; }
			set { mAppInfo = value; }
		}
		/// <summary>
		/// A sequence counts as partial until a caller sets this to false.
		/// </summary>
		bool mPartial=true;
		[System.Xml.Serialization.XmlAttribute]
		public bool Partial
		{
			get { return mPartial; }
			set { mPartial = value; }
		}

		private List<ActionInstance> mList;

		/// <summary>
		/// Parameterless constructor for XML deserialization; it starts with an empty action list.
		/// </summary>
		public ActionSequence()
		{
			mList = new List<ActionInstance>();
		}
		/// <summary>
		/// The parameter only separates this constructor from the public parameterless one.
		/// </summary>
		private ActionSequence( IgnoredConstructorParam overloader )
		{
			Context = Context.ActiveContext;
			StartTime = DateTime.UtcNow;
			mList = new List<ActionInstance>();
		}

		public List<ActionInstance> Actions
		{
			get
			{
				return mList;
			}
		}

		public static string FileName
		{
			get
			{
				return "ActionSequence." + Util.AppID + "." + UsageAnalysis.Context.ActiveContext.Hash2 + ".xml";
			}
		}
		public static string FilePath
		{
			get
			{
				// Joined by plain concatenation, with no path separator added.
				return Util.DataFolder + FileName;
			}
		}
		public static ActionSequence MakeForActiveContext()
		{
			return new ActionSequence( IgnoredConstructorParam.Overloader );
		}
		public void Save()
		{
			Save(FilePath);
		}
		public void Save(string path)
		{
			Util.SerializeToXml(this, path);
		}
	}
}

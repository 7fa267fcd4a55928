/*
 * Describes an application usage context by an app ID, a feature string and two identifying
 * values, all serialized as XML attributes. A static ActiveContext is built once on first read
 * from the Windows domain, user, machine name and Util.MacAddress, each passed through
 * Util.GetPrintableOneWayHash, and is then locked so its Hash1 and Hash2 setters throw.
 */
using System;
using System.Net.NetworkInformation;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Alvovio.UI.UsageAnalysis
{
	[Serializable]
	public class Context
	{
		#region fields
		/// <summary>
		/// Starts true so new or XML-deserialized instances can set Hash1 and Hash2; only
		/// ActiveContext clears it.
		/// </summary>
		private bool mAllowMods = true;
		private string mAppID;
		private string mAppFeatures;
		private string mHash1;
		private string mHash2;
		#endregion

		///<summary>Some codename for a product or task of your application.</summary>
		[XmlAttribute]
		public string AppID
		{
			get { return mAppID; }
			set { mAppID = value; }
		}

		[XmlAttribute]
		public string AppFeatures
		{
			get { return mAppFeatures; }
			set { mAppFeatures = value; }
		}

		///<summary>Some id for the current user.</summary>
		[XmlAttribute]
		public string Hash1
		{
			get { return mHash1; }
			set
			{
				// Once mAllowMods is false, as on ActiveContext, any assignment throws instead of
				// changing the value.
				if (mAllowMods)
					mHash1 = value;
				else
					throw new System.InvalidOperationException();
			}
		}

		///<summary>Some id for the current location.</summary>
		[XmlAttribute]
		public string Hash2
		{
			get { return mHash2; }
			set
			{
				if (mAllowMods)
					mHash2 = value;
				else
					throw new System.InvalidOperationException();
			}
		}

		private static Context theActiveContext;

		///<summary>The context of the current app, as we know it.</summary>
		public static Context ActiveContext
		{
			get
			{
				if (theActiveContext == null)
				{
					// The initializer runs in order, so mAllowMods is cleared only after the
					// hashes are set; AppID stays writable afterwards.
					theActiveContext = new Context
						{
							mHash1 = Util.GetPrintableOneWayHash(String.Concat(SystemInformation.UserDomainName, "\\", SystemInformation.UserName)),
							mHash2 = Util.GetPrintableOneWayHash(String.Concat(SystemInformation.ComputerName, Util.MacAddress)),
							AppID = Util.AppID,
							mAllowMods = false
						};
				}
				return theActiveContext;
			}
		}

		public override bool Equals(object obj)
		{
			if (obj is Context)
			{
				Context other = obj as Context;

				// Null values compare equal to null, so two contexts with all three values null
				// are equal.
				return other.mHash1 == mHash1 && other.Hash2 == mHash2 && other.AppID == mAppID;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Null or empty hashes add 0, so a context with neither hash set gets 0; equal
			// contexts share both hashes, so leaving out AppID keeps equal objects hashing alike.
			return (!String.IsNullOrEmpty(mHash1) ? mHash1.GetHashCode() : 0) +
				(!String.IsNullOrEmpty(mHash2) ? mHash2.GetHashCode() : 0);
			// no need to add AppID hash!
		}
	}
}

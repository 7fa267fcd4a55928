/*
 * Helpers for the mail control: converting seconds since 1970 to local time, checking that the
 * recovery point path exists, checking write access, and building valid, unused file names in the
 * temporary directory. The checks show an ErrBox message and return false rather than throwing.
 */
using System;
using System.Globalization;
using System.IO;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.ExchangeMailControl
{
	/// <summary>
	/// Utility class for Exchange Mail Control.
	/// </summary>
	public sealed class ExchangeMailUtil
	{
		/// <summary>
		/// This is the local time of 1970-01-01 00:00, computed once when the class is first used.
		/// </summary>
		private static DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));

		public static DateTime ToDateTime(int time)
		{
			// The int seconds times the long tick count gives a long, so large values do not
			// overflow; for example, 86400 yields one day after origin.
			DateTime localTime = origin + new TimeSpan(time * TimeSpan.TicksPerSecond);
			// If the result falls in daylight saving time, that year's daylight delta is added on
			// top.
			if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(localTime))
			{				
				DaylightTime daylight = TimeZone.CurrentTimeZone.GetDaylightChanges(localTime.Year);
				localTime += daylight.Delta;
			}
			return localTime;
		}

        /// <summary>
        /// Attachment files with download or open
        /// status are always on network (because some records are from network).
        /// Ths function verifies this.
        /// We dont check write access here because we always save to Temp Directory
        /// </summary>
        /// <returns></returns>
        public static bool IsNetworkAccessible()
        {
            // Only the file's existence is tested; if it is absent, the NetworkError message is
            // shown.
            if (!File.Exists(GlobalSettings.Instance.RecoveryPointPath))
            {
                string msg;
                msg = string.Format(UIControl.Properties.Resources.NetworkError);                  
                ErrBox.Show(UIControl.Properties.Resources.ProductName,msg);
                return false;
            }
            return true;
        }

        public static string GetSafeName(string origName)
        {
            // Each invalid file name character becomes '_', so "a:b" gives "a_b"; the result is
            // neither shortened nor made unique.
            string sReturn = origName;
            char[] achar = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in achar)
                sReturn =sReturn.Replace(c, '_');
            return sReturn;
        }

        /// <summary>
        /// MAX_PATH 260
        /// </summary>
        public static string GetSafeFileName(string origName)
        {
            string sOutputFolder = GlobalSettings.Instance.TemporaryDirectory + Path.DirectorySeparatorChar;

            string sReturn = origName;
            // A null or empty name falls back to the NoSubject resource.
            if (string.IsNullOrEmpty(sReturn))
                sReturn = UIControl.Properties.Resources.NoSubject;

            char[] achar = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in achar)
                sReturn = sReturn.Replace(c, '_');

            // A name over 100 characters keeps its first 100 and then its extension again, so a
            // 150-character name ending in ".pdf" becomes 104 characters.
            if (sReturn.Length > 100)
                sReturn = sReturn.Substring(0, 100) + Path.GetExtension(sReturn);

            // After that, the name is cut so the folder plus the name stays within 248 characters,
            // again re-adding the extension.
            if ((sOutputFolder + sReturn).Length > 248) // MAX_PATH less 12 = 248
                sReturn = sReturn.Substring(0, 248 - sOutputFolder.Length) + Path.GetExtension(sReturn);

            if (File.Exists(sOutputFolder + sReturn))
            {
                string sAlt;
                // It first tries name_0 through name_99, then up to 100 random suffixes from 1000
                // to 9999; if none is free, the existing name is returned.
                for (int i = 0; i < 200; ++i)
                {
                    if (i < 100)
                    {
                        sAlt = Path.GetFileNameWithoutExtension(sReturn) + "_" + i.ToString() + Path.GetExtension(sReturn);
                        if (File.Exists(sOutputFolder + sAlt))
                            continue;
                        sReturn = sAlt;
                        break;
                    }
                    else
                    {
                        System.Random rnd = new Random();
                        sAlt = Path.GetFileNameWithoutExtension(sReturn) + "_" + rnd.Next(1000, 10000).ToString() + Path.GetExtension(sReturn);
                        if (!File.Exists(sOutputFolder + sAlt))
                        {
                            sReturn = sAlt;
                            break;
                        }
                    }
                }
            }

            return sOutputFolder + sReturn;
        }


        // only verifies folder-level access
        public static bool CheckForWriteAccess(string filename)
        {
            // An existing file is deleted, and any failure is taken as no write access; a missing
            // file returns true without a test.
            try
            {
                if (File.Exists(filename))
                    File.Delete(filename);
            }
            catch (Exception) // really SecurityException, but we dont have built-in reference to security
            {
                string msg;
                msg = string.Format(UIControl.Properties.Resources.NoWriteAccess, filename );
                ErrBox.Show(UIControl.Properties.Resources.ProductName, msg);
                return false;
            }
            return true;
        }
    }
}

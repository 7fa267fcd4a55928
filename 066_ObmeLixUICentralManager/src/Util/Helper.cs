/*
 * Static helpers used by the UI. They cover ListView column auto-sizing, walking templated
 * parents, checking names for characters that are not allowed, DNS lookup, string and date
 * comparison, and XML file serialization. The two serialization methods log any exception through
 * Logger.Current and then rethrow it. Both close their stream in a finally block.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;

namespace ObmeLix.UI.CentralManager.Util
{   
    public class Helper
    {
        /// <summary>
        /// These nine characters are the ones NameStringIsValid rejects. The group dialog also
        /// shows them to the user in its warning message.
        /// </summary>
        public const string InvalidCharacters = "\\/:*?\"<>|";

        public static void AdjustListViewColumnHeaderWidth(ListView lv)
        {
            if (lv == null)
            {
                throw new ArgumentNullException();
            }

            GridView gridview = lv.View as GridView;

            if ((gridview == null) || (gridview.Columns == null))
            {
                return;
            }

            foreach (var column in gridview.Columns)
            {
                // Setting Width to NaN when it is already NaN changes nothing. The temporary value
                // of 1 forces a real change, and the following NaN then makes the column auto-size
                // to its current content again.
                if (column.Width.Equals(double.NaN))
                {
                    column.Width = 1;
                }

                column.Width = double.NaN;
            }
        }

        /// <summary>
        /// Get the Templated parent of a FrameworkElement which is not the direct parent
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <returns></returns>
        public static T GetTemplatedAncestor<T>(FrameworkElement element) where T : FrameworkElement
        {
            // Recursively follows TemplatedParent links, starting with the element itself, and
            // returns null when the chain ends without a T. The element must not be null.
            if (element is T) return element as T;
            FrameworkElement parent = element.TemplatedParent as FrameworkElement;
            if (parent != null) return GetTemplatedAncestor<T>(parent);
            return null;
        }

        public static bool NameStringIsValid(string str)
        {
            // Returns false as soon as any character of InvalidCharacters appears. For example,
            // "a/b" gives false and "ab" gives true. A null string throws.
            return !(str.IndexOfAny(InvalidCharacters.ToCharArray()) > -1) ;
        }

        public static string GetIPByHostName(string hostName)
        {
            try
            {
                System.Net.IPHostEntry ipHostEntry = System.Net.Dns.GetHostEntry(hostName);
                // Returns only the first address DNS reports. A lookup failure or an empty address
                // list yields an empty string.
                return ipHostEntry.AddressList[0].ToString();
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// real meaning of the flag value:
        /// true: StrcmpiA(caseInsensitive)
        /// false: StrcmpA(caseSensitive)
        /// </summary>
        /// <param name="isIgnorecaseue"></param>
        /// <returns></returns>
        public static bool StrEqual(string s1, string s2, bool isIgnorecase)
        {
            // Null and empty are treated as the same value. So StrEqual(null, "", false) is true,
            // while StrEqual(null, "a", true) is false.
            if (string.IsNullOrEmpty(s1))
            {
                if (string.IsNullOrEmpty(s2))
                {
                    return true;
                }

                return false;
            }
            else
            {
                if (string.IsNullOrEmpty(s2))
                {
                    return false;
                }
                else
                {
                    if (isIgnorecase)
                    {
                        // ToLower uses the current culture. For example, "Abc" and "aBC" compare
                        // equal here.
                        return s1.ToLower().Equals(s2.ToLower());
                    }
                    else
                    {
                        return s1.Equals(s2);
                    }
                }
            }
        }

        internal static bool DateTimeEqual(DateTime dt1, DateTime dt2)
        {
            // DateTime equality compares only the tick count, so two values that differ only in
            // Kind are equal.
            return dt1 == dt2;
        }

        /// <summary>
        /// Serilize an object to file
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="path"></param>
        public static void SerilizeAnObject(object obj, string path)
        {
            // FileMode.Create overwrites any existing file at the path.
            FileStream fs = new FileStream(path, FileMode.Create);
            try
            {
                XmlSerializer xml = new XmlSerializer(obj.GetType());
                xml.Serialize(fs, obj);
            }
            catch (Exception e)
            {
                Logger.Current.WriteLog("SerilizeAnObject() exception: " + e.Message, LogLevel.ERROR);
                throw e;
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// Deserilize an object from file
        /// </summary>
        /// <param name="type"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static object DeserilizeAnObject(Type type, string path)
        {
            object obj = null;
            // FileMode.Open throws when the file does not exist. That happens before the try
            // block, so this failure is not logged.
            FileStream fs = new FileStream(path, FileMode.Open);
            try
            {
                // Prohibiting DTDs and clearing the resolver makes a file that contains a DTD fail
                // to read. It also stops any external resources from being fetched while parsing.
                System.Xml.XmlReader xml = new System.Xml.XmlTextReader(fs) { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                XmlSerializer xmlser = new XmlSerializer(type);
                obj = xmlser.Deserialize(xml);
            }
            catch (Exception e)
            {
                Logger.Current.WriteLog("DeserilizeAnObject() exception: " + e.Message, LogLevel.ERROR);
                throw e;
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }

            return obj;
        } 
    }
}

/*
 * Holds named string parameters in a private dictionary, exposed only through the explicit
 * IParamList members, so callers must go through that interface. Add checks each name and value
 * before storing it. GetValue falls back to a caller-supplied default for unknown names. Count and
 * ParamNames report what has been added, and ToString dumps every pair for inspection.
 */
using ObmeLix.UI.Dashboard.Common.ParamString;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace ObmeLix.CommunicationFoundation.Impl.Common.ParamString
{
    /// <summary>
    /// ParamList 实现接口
    /// </summary>
    public class ParamListImpl:IParamList
    {
        /// <summary>
        /// 参数名 参数值
        /// </summary>
        Dictionary<string, string> paramDictionary = new Dictionary<string, string>();

        #region IParamList Members

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="paramName">参数名</param>
        /// <param name="paramValue">参数值</param>
        void IParamList.Add(string paramName, string paramValue)
        {
            // A null name, or a name that is only whitespace, is rejected. A null value is
            // rejected too, but an empty value string is allowed.
            if (paramName == null) { throw new ArgumentNullException("paramName"); }
            if (paramName.Trim().Length == 0) { throw new ArgumentException("Parameter name should not be empty."); }
            if (paramValue == null) { throw new ArgumentNullException("paramValue"); }

            // Names are compared case-sensitively and are not trimmed, so "a" and " a" are
            // different keys. Adding the same exact name again throws instead of overwriting the
            // first value.
            if (paramDictionary.ContainsKey(paramName))
            {
                throw new ArgumentException("Parameter with the name exists.");
            }

            paramDictionary.Add(paramName, paramValue);
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            foreach (KeyValuePair<string, string> item in paramDictionary)
            {
                // Each pair becomes one line, so a name "x" with value "1" is written as "[x],
                // [1]" followed by a newline.
                result.Append(string.Format("[{0}], [{1}]\n", item.Key, item.Value));
            }

            return result.ToString();
        }
        
        /// <summary>
        /// Get paramValue. return default value if specified paramName doesn't exist.
        /// </summary>
        /// <param name="paramName">paramName</param>
        /// <param name="defaultValue">defaultValue</param>
        string IParamList.GetValue(string paramName, string defaultValue)
        {
            // A name that was never added gives back defaultValue, which may be null. A null
            // paramName makes ContainsKey throw ArgumentNullException.
            if (paramDictionary.ContainsKey(paramName))
            {
                return paramDictionary[paramName];
            }

            return defaultValue;
        }

        /// <summary>
        /// Get count of params
        /// </summary>
        int IParamList.Count
        {
            get { return paramDictionary.Count; }
        }

        string[] IParamList.ParamNames
        {
            // ToArray copies the current keys into a new array, so later calls to Add do not
            // change an array that was already returned.
            get { return paramDictionary.Keys.ToArray(); }
        }
        #endregion
    }
}

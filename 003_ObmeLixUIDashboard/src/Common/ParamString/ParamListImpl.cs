/*
 * Stores named string parameters in a dictionary that is reachable only through the explicitly
 * implemented IParamList members, so callers must hold the object as IParamList to add or read
 * values. Add rejects null or blank names, null values and repeated names. GetValue falls back to
 * a default that the caller supplies. ToString lists each pair on its own line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ObmeLix.UI.Dashboard.Common.ParamString
{
    public class ParamListImpl : IParamList
    {
        /// <summary>
        /// The default comparer is ordinal and case-sensitive, so "Name" and "name" are separate
        /// keys.
        /// </summary>
        private Dictionary<String, String> paramDictionary = new Dictionary<string, string>();

        #region IParamList 成员

        void IParamList.Add(string paramName, string paramValue)
        {
            if (paramName == null)
            {
                throw new ArgumentNullException("paramName");
            }

            // Trim is used only to detect a blank name; the name is stored untrimmed, so " a" and
            // "a" become different keys.
            if (paramName.Trim().Length == 0)
            {
                throw new ArgumentException("Parameter name should not be empty.");
            }

            if (paramValue == null)
            {
                throw new ArgumentNullException("paramValue");
            }

            if (this.paramDictionary.ContainsKey(paramName))
            {
                throw new ArgumentException("Parameter with the name exists.");
            }

            this.paramDictionary.Add(paramName, paramValue);
        }

        #endregion

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            foreach (var item in this.paramDictionary)
            {
                // Each pair is written as "[name], [value]" plus a newline; for example, name x
                // with value 1 gives "[x], [1]\n".
                builder.Append(string.Format("[{0}], [{1}]\n", item.Key, item.Value));
            }

            return builder.ToString();
        }

        #region IParamList 成员


        string IParamList.GetValue(string paramName, string defaultValue)
        {
            // A null paramName makes ContainsKey throw ArgumentNullException instead of returning
            // defaultValue.
            if (paramDictionary.ContainsKey(paramName))
            {
                return paramDictionary[paramName];
            }

            return defaultValue;
        }

        int IParamList.Count
        {
            get { return this.paramDictionary.Count; }
        }

        string[] IParamList.ParamNames
        {
            // ToArray returns a new array, so later Adds do not change an array that was already
            // returned.
            get { return this.paramDictionary.Keys.ToArray(); }
        }

        #endregion
    }
}

/*
 * Turns a parameter list into a single line of name="value" pairs separated by a comma and a
 * space, escaping backslashes and double quotes in each value.
 */
using System;
using System.Linq;
using System.Text;

namespace ObmeLix.UI.Dashboard.Common.ParamString
{
    class ParamStingGeneratorImpl : IParamStringGenerator
    {
        public ParamStingGeneratorImpl()
        { }

        #region IParamStringGenerator Members

        string IParamStringGenerator.Generate(IParamList paramList)
        {
            if (paramList == null)
            {
                throw new ArgumentNullException("paramList");
            }

            StringBuilder sb = new StringBuilder();

            int itemCount = 0;
            foreach (string paramName in paramList.ParamNames)
            {
                // show seperator
                if (itemCount++ > 0)
                {
                    sb.Append(", ");
                }

                // param = [value]
                string val = paramList.GetValue(paramName, "");
                
                //escape '\' and '\"'
                val = val.Replace(@"\", @"\\");
                // Backslashes are doubled before quotes are escaped, so the backslash added before
                // each quote is not doubled again. For example, a value a"b\ becomes a\"b\\ in the
                // output.
                val = val.Replace(@"""", @"\""");
                
                sb.Append(string.Format("{0}=\"{1}\"", paramName, val));
                
            }

            return sb.ToString();
        }

        #endregion
    }
}

/*
 * Turns a parameter list into one string of name="value" pairs joined by ", ", escaping
 * backslashes and double quotes in each value; for example names a and b with values x"y and z
 * give a="x\"y", b="z".
 */
using ObmeLix.UI.Dashboard.Common.ParamString;
using System;
using System.Linq;
using System.Text;

namespace ObmeLix.CommunicationFoundation.Impl.Common.ParamString
{
    class ParamStingGeneratorImpl : IParamStringGenerator
    {
        public ParamStingGeneratorImpl()
        {
        }

        #region IParamStringGenerator Members

        string IParamStringGenerator.Generate(IParamList paramList)
        {
            if (paramList == null)
            {
                throw new ArgumentNullException("paramList");
            }
            StringBuilder retString = new StringBuilder();
            int count = 0;
            string paramValue;
            foreach (string paramName in paramList.ParamNames)
            {
                // count puts the separator before every pair except the first, so an empty list
                // yields an empty string.
                count++;
                if (count > 1)
                {
                    retString.Append(", ");
                }

                paramValue = paramList.GetValue(paramName, "");
                //so '\' should be convert to "\\" '"' sould be convert to '\"' to json
                paramValue = paramValue.Replace("\\", "\\\\");
                paramValue = paramValue.Replace("\"", "\\\"");
                // Names are written as they are; only values are escaped.
                retString.Append(string.Format("{0}=\"{1}\"", paramName, paramValue));
            }
            return retString.ToString();
        }

        #endregion
    }
}

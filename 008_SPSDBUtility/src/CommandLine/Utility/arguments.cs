/*
 * Turns a command-line token array into a case-insensitive map from switch names to values.
 * Switches start with "-", "--" or "/", and a value is joined by "=" or ":" or given as the next
 * token. A switch with no value is stored as "true". The indexer reads the map after the
 * constructor has filled it.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace CommandLine.Utility
{
    public class Arguments
    {
        /// <summary>
        /// Filled only by the constructor. StringDictionary stores keys in lower case, so lookups
        /// ignore case, and a missing key reads as null.
        /// </summary>
        StringDictionary Parameters;

        public Arguments(string[] Args)
        {
            Parameters = new StringDictionary();
            // Split with a limit of 3 keeps any further "=" or ":" in the value. For example,
            // "-a=b=c" gives ["", "a", "b=c"]. The leading prefix match leaves an empty first
            // element, so a switch lands in Parts[1].
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips at most one leading and one trailing quote, so "'abc'" becomes abc.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Holds a switch whose value may arrive as the next token.
            string Parameter = null;
            string[] Parts;

            foreach (string Txt in Args)
            {
                // "-x" gives 2 parts and "-x=1" gives 3. A bare token also splits on "=" or ":",
                // so "k=v" gives 2 parts and is taken as a switch named v.
                Parts = Spliter.Split(Txt, 3);

                switch (Parts.Length)
                {
                    case 1:

                        // A bare value attaches only to a pending switch. Otherwise it is dropped.
                        if (Parameter != null)
                        {
                            // The first value given for a name is kept, and later duplicates are
                            // ignored.
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parts[0] = Remover.Replace(Parts[0], "$1");
                                Parameters.Add(Parameter, Parts[0]);
                            }
                            Parameter = null;
                        }

                        break;

                    case 2:

                        // A new switch arriving means the pending one had no value, so it becomes
                        // "true".
                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parameters.Add(Parameter, "true");
                            }
                        }

                        Parameter = Parts[1];

                        break;

                    case 3:

                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parameters.Add(Parameter, "true");
                            }
                        }

                        Parameter = Parts[1];

                        if (!Parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Parameters.Add(Parameter, Parts[2]);
                        }

                        Parameter = null;

                        break;
                }
            }

            // A switch at the end of the arguments has no value token to follow it.
            if (Parameter != null)
            {
                if (!Parameters.ContainsKey(Parameter))
                {
                    Parameters.Add(Parameter, "true");
                }
            }
        }

        public string this[string Param]
        {
            get
            {
                return (Parameters[Param]);
            }
        }
    }
}

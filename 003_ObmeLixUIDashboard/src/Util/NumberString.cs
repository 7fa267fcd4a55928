using System;
using System.Globalization;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Defines a string considered as a number.
    /// </summary>
    public class NumberString : IComparable, IComparable<NumberString>
    {
        /// <summary>
        /// Default DateTime (MinValue), used so unparsable dates sort before every real date.
        /// </summary>
        static readonly DateTime InvalidDateTime = new DateTime();

        /// <summary>
        /// Types of Number.
        /// </summary>
        public enum NumberType
        {
            Integer,    // number e.g. "1024"
            Hex,        // hex number, in common prefix is "0x", e.g. "0x0400"
            Float,      // float number, e.g. "3.14"
            Percentage, // float number with '%' in tail, e.g. "20.5%"
            IP,         // four numbers splited by '.', e.g. "203.0.113.78"
            Version,    // int numbers splited by '.', e.g. "75555.0.1.3" 
            DateTime,   // e.g. 2009/03/11 14:25:36
        }

        /// <summary>
        /// Represents that the number in NumberString is invalid.
        /// </summary>
        public class InvalidNumbereTypeException : Exception
        {
            public InvalidNumbereTypeException()
            {
            }
        }

        const char DefaultSeparator = '\0';
        /// <summary>
        /// Unparsable numbers compare as -1, so they sort equal to a real -1 and below 0 or higher.
        /// </summary>
        const short InvalidNumber = -1;

        /// <summary>
        /// The value.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// The type of the value
        /// </summary>
        public NumberType Type { get; private set; }

        /// <summary>
        /// The separator for IP and Version.
        /// </summary>
        public char Separator { get; private set; }

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="s">the number </param>
        public NumberString(string s)
        {
            Value = s;
            Type = NumberType.Integer;
            Separator = DefaultSeparator;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="s">the number</param>
        /// <param name="numberType">the number type</param>
        public NumberString(string s, NumberType numberType)
        {
            Value = s;
            Type = numberType;
            Separator = DefaultSeparator;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="s">the number</param>
        /// <param name="numberType">the number type</param>
        /// <param name="separator">the separator</param>
        public NumberString(string s, NumberType numberType, char separator)
        {
            Value = s;
            Type = numberType;
            this.Separator = separator;
        }

        /// <summary>
        /// Get the number string.
        /// </summary>
        /// <returns>the number string</returns>
        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// Compares the object, it will convert the object into a <see cref="NumberString"/>,
        /// when the convertion is successful, it will call <see cref="CompareTo(NumberString)"/> to do the
        /// comparison; when not successful, it will compare like what the <see cref="String.CompareTo(String)">string does.</see>
        /// </summary>
        /// <param name="obj">the object to compare</param>
        /// <returns>less than 0, if this is less than obj; 0, if this is equal to obj; else greater than 0</returns>
        public int CompareTo(object obj)
        {
            // Another NumberString goes through the typed comparison, which can throw; anything
            // else compares by its ToString text, and a null obj throws.
            if (obj is NumberString)
            {
                return CompareTo(obj as NumberString);
            }

            return Value.CompareTo(obj.ToString());
        }

        /// <summary>
        /// Compare other number string.
        /// </summary>
        /// <param name="other">the other number string</param>
        /// <returns>less than 0, if this is less than obj; 0, if this is equal to obj; else greater than 0</returns>
        /// <exception cref="InvalidNumbereTypeException">if the type of this number string is 
        /// not the same as the type of the other number string</exception>
        public int CompareTo(NumberString other)
        {
            int result;

            // The kind comes from this instance; the helpers throw when the other instance's kind
            // differs, so both sides must be built with the same NumberType.
            switch (Type)
            {
                case NumberType.Integer:
                    result = IntCompareTo(other);
                    break;

                case NumberType.Hex:
                    result = HexCompareTo(other);
                    break;

                case NumberType.Float:
                    result = FloatCompareTo(other);
                    break;

                case NumberType.Percentage:
                    result = PercentageCompareTo(other);
                    break;

                case NumberType.IP:
                    result = SplitterStringCompareTo(other);
                    break;

                case NumberType.Version:
                    result = SplitterStringCompareTo(other);
                    break;

                case NumberType.DateTime:
                    result = DateTimeCompareTo(other);
                    break;

                default:
                    // must be the invalid number type
                    throw new InvalidNumbereTypeException();
            }

            return result;
        }

        /// <summary>
        /// Compares integers. If failed, we treat them -1.
        /// </summary>
        /// <param name="other">the other NumberString</param>
        /// <returns>less than 0, if this is less than obj; 0, if this is equal to obj; else greater than 0</returns>
        /// <exception cref="InvalidNumbereTypeException">if the type of the other number string is not Integer</exception>
        private int IntCompareTo(NumberString other)
        {
            if(other.Type != NumberType.Integer)
            {
                throw new InvalidNumbereTypeException();
            }

            long value;

            // Parsing follows the current culture; "1,024" fails and becomes -1.
            if (!Int64.TryParse(Value, out value))
            {
                value = (long)InvalidNumber;
            }

            long otherValue;

            if (!Int64.TryParse(other.Value, out otherValue))
            {
                otherValue = (long)InvalidNumber;
            }

            return value.CompareTo(otherValue);
        }

        /// <summary>
        /// Compares hex numbers. If failed, we treat them -1.
        /// </summary>
        /// <param name="other">the other NumberString</param>
        /// <returns>less than 0, if this is less than obj; 0, if this is equal to obj; else greater than 0</returns>
        /// <exception cref="InvalidNumbereTypeException">if the type of the other number string is not Hex</exception>
        private int HexCompareTo(NumberString other)
        {
            if (other.Type != NumberType.Hex)
            {
                throw new InvalidNumbereTypeException();
            }

            long value;

            // Convent from string to hex number. If failed, defines it to -1.
            if (!Int64.TryParse(Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Value.Substring(2) : Value, NumberStyles.HexNumber, null, out value))
            {
                value = (long)InvalidNumber;
            }

            long otherValue;

            // Convent from string to hex number. If failed, defines it to -1.
            if (!Int64.TryParse(other.Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? other.Value.Substring(2) : other.Value, NumberStyles.HexNumber, null, out otherValue))
            {
                otherValue = (long)InvalidNumber;
            }

            return value.CompareTo(otherValue);
        }

        /// <summary>
        /// Compares float numbers. If failed, we treat them -1.
        /// </summary>
        /// <param name="other">the other NumberString</param>
        /// <returns>less than 0, if this is less than obj; 0, if this is equal to obj; else greater than 0</returns>
        /// <exception cref="InvalidNumbereTypeException">if the type of the other number string is not Float</exception>
        private int FloatCompareTo(NumberString other)
        {
            if (other.Type != NumberType.Float)
            {
                throw new InvalidNumbereTypeException();
            }

            float value;

            // Culture-dependent parse: "3.14" fails where ',' is the decimal separator.
            if (!float.TryParse(Value, out value))
            {
                value = (float)InvalidNumber;
            }

            float otherValue;

            if (!float.TryParse(other.Value, out otherValue))
            {
                otherValue = (float)InvalidNumber;
            }

            return value.CompareTo(otherValue);
        }

        /// <summary>
        /// Compares percentages. If failed, we treat them -1.
        /// </summary>
        /// <param name="other">the other NumberString</param>
        /// <returns>less than 0, if this is less than obj; 0, if this is equal to obj; else greater than 0</returns>
        /// <exception cref="InvalidNumbereTypeException">if the type of the other number string is not Percentage</exception>
        private int PercentageCompareTo(NumberString other)
        {
            if (other.Type != NumberType.Percentage)
            {
                throw new InvalidNumbereTypeException();
            }

            NumberString value, otherValue;

            // Example: "20.5%" becomes Float "20.5"; a value without a trailing '%' compares as
            // -1.
            if (!Value.EndsWith("%"))
            {
                // none of possible percentage, so what we create here are invalid.
                value = new NumberString(InvalidNumber.ToString(), NumberType.Float);
            }
            else
            {
                value = new NumberString(Value.Substring(0, Value.Length - 1), NumberType.Float);
            }

            if (!other.Value.EndsWith("%"))
            {
                otherValue = new NumberString(InvalidNumber.ToString(), NumberType.Float);
            }
            else
            {
                otherValue = new NumberString(other.Value.Substring(0, other.Value.Length - 1), NumberType.Float);
            }

            // Compares the percentages as float numbers.
            return value.CompareTo(otherValue);
        }

        /// <summary>
        /// Compares several numbers. If failed, we treat them -1.
        /// 
        /// If all values are the same and one has more numbers than the other,
        /// we treat it "greater".
        /// </summary>
        /// <param name="other">the other NumberString</param>
        /// <returns>less than 0, if this is less than obj; 0, if this is equal to obj; else greater than 0</returns>
        /// <exception cref="InvalidNumbereTypeException">if the separator of the either number string is '\0'</exception>
        private int SplitterStringCompareTo(NumberString other)
        {
            // IP and Version need an explicit separator; the two-argument constructor leaves '\0'
            // and reaches this throw.
            if (Separator == '\0' || other.Separator == '\0')
            {
                throw new InvalidNumbereTypeException();
            }

            string[] values = Value.Split(Separator);
            string[] otherValues = other.Value.Split(other.Separator);

            // compare every number
            int i;
            for (i = 0; i < values.Length; i++)
            {
                // Longer wins when the shared parts are equal: "1.2.3" > "1.2", and "1.2" <
                // "1.2.0".
                if (i >= otherValues.Length) // all values equal to otherValues, but otherValues is shorter
                {
                    return 1; // this is greater than other
                }

                // Each part compares as an Integer, so "10" sorts after "9", and a non-numeric
                // part counts as -1.
                NumberString v = new NumberString(values[i]);
                NumberString otherV = new NumberString(otherValues[i]);

                // Compares them as integer numbers.
                int tmpResult = v.CompareTo(otherV);

                if (tmpResult != 0)
                {
                    return tmpResult;
                }
            }

            if (i < otherValues.Length)
            {
                return -1;   // all values equal to otherValues, but values is shorter
            }

            return 0;    // all values are equal
        }

        /// <summary>
        /// Compares datetime. If failed, we treat it DateTime.MinValue;
        /// </summary>
        /// <param name="other">the other NumberString</param>
        /// <returns>less than 0, if this is less than obj; 0, if this is equal to obj; else greater than 0</returns>
        /// <exception cref="InvalidNumbereTypeException">if the type of the other number string is not DateTime</exception>
        private int DateTimeCompareTo(NumberString other)
        {
            if (other.Type != NumberType.DateTime)
            {
                throw new InvalidNumbereTypeException();
            }

            DateTime value;

            // Uses current-culture parsing; failures become DateTime.MinValue and sort first.
            if (!DateTime.TryParse(Value, out value))
            {
                value = InvalidDateTime;
            }

            DateTime otherValue;
            if (!DateTime.TryParse(other.Value, out otherValue))
            {
                otherValue = InvalidDateTime;
            }

            return value.CompareTo(otherValue);
        }

    }
}

/*
 * Checks the name=value parameter strings through the factory's list, generator and parser. A
 * generated string must parse back to the same names and values. Hand-written forms (spaces,
 * single quotes, text after a closing quote, unquoted values, bare names) must read as the cases
 * below expect. Each test goes through Parse, which asks the factory for a new parser on every
 * call.
 */
using System;
using ObmeLix.CommunicationFoundation.Impl.Common.ParamString;
using ObmeLix.UI.Dashboard.Common.ParamString;
using Xunit;

namespace CommunicationImpl.Tests
{
    /// <summary>
    /// The service's parameter strings (schedules, repeat rules and reports are stored as them).
    /// </summary>
    public class ParamStringTests
    {
        private static IParamList Parse(string text)
        {
            return ParamStringFactory.CreateParamStringParser().Parse(text);
        }

        [Fact]
        public void GeneratedStringsParseBackToTheSameValues()
        {
            IParamList list = ParamStringFactory.CreateParamList();
            list.Add("NodeNamePattern", "srv\\*, \"main\"");
            list.Add("LastDays", "7");
            list.Add("Empty", "");

            string text = ParamStringFactory.CreateParamStringGenerator().Generate(list);
            // Generation quotes every value, even "7" and the empty one, doubles each backslash,
            // escapes each double quote and joins pairs with a comma and a space, so srv\* is
            // written inside the quotes as srv\\*.
            Assert.Equal("NodeNamePattern=\"srv\\\\*, \\\"main\\\"\", LastDays=\"7\", Empty=\"\"", text);

            IParamList back = Parse(text);
            Assert.Equal(3, back.Count);
            Assert.Equal("srv\\*, \"main\"", back.GetValue("NodeNamePattern", null));
            Assert.Equal("7", back.GetValue("LastDays", null));
            Assert.Equal("", back.GetValue("Empty", null));
        }

        /// <summary>
        /// Cases: spaces around a name and value are trimmed but inner ones kept; a backslash
        /// escapes a single quote; text after a closing quote up to the comma is skipped; an escape
        /// such as \n keeps its backslash; a bare name before a pair is skipped; a trailing '='
        /// gives an empty value.
        /// </summary>
        [Theory]
        [InlineData(" a = x y , b=2", "a", "x y")]
        [InlineData("a='it\\'s, fine'", "a", "it's, fine")]
        [InlineData("a=\"x\"junk, b=2", "b", "2")]
        [InlineData("a=\"x\\n\"", "a", "x\\n")]
        [InlineData("b, a=1", "a", "1")]
        [InlineData("a=", "a", "")]
        public void ParserReadsTheStoredForms(string text, string name, string value)
        {
            Assert.Equal(value, Parse(text).GetValue(name, null));
        }

        [Fact]
        public void ANameWithoutValueAtTheEndIsDropped()
        {
            // The trailing b has no '=', so it gives no entry and only a is listed.
            IParamList list = Parse("a=1,b");
            Assert.Equal(new[] { "a" }, list.ParamNames);
        }

        [Fact]
        public void ARepeatedNameIsRefused()
        {
            // A repeated name throws ArgumentException rather than keeping either value, and null
            // input throws ArgumentNullException.
            Assert.Throws<ArgumentException>(() => Parse("a=1, a=2"));
            Assert.Throws<ArgumentNullException>(() => Parse(null));
        }
    }
}

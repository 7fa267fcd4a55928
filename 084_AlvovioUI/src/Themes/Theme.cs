/*
 * Abstract base for themes that holds a nested read-only record of a release's name, author,
 * version text and date, plus standard and high-contrast button border widths.
 */
using System;
using System.Windows.Forms;

namespace Alvovio.UI.Themes {
    public abstract class Theme {
        protected Theme() {
        }

        public class VersionInfo {
            private string mName;
            private DateTime mReleaseDate;
            private string mText;
            private string mAuthor;

            public VersionInfo(string name, string author, string text, int year,
                               int month, int day) {
                mName = name;
                mAuthor = author;
                mText = text;
                // DateTime throws ArgumentOutOfRangeException for an impossible date such as month
                // 13 or day 30 of February, so no instance is created.
                mReleaseDate = new DateTime(year, month, day);
            }

            public string Name {
                get {
                    return mName;
                }
            }

            public DateTime ReleaseDate {
                get {
                    return mReleaseDate;
                }
            }

            public string Author {
                get {
                    return mAuthor;
                }
            }

            public string Text {
                get {
                    return mText;
                }
            }

            public override string ToString() {
                // Text appears after the word version, so it holds the version string; the date
                // uses the current culture's long date pattern.
                return Name + " -- by " + Author + ", version " + Text + ", published " + ReleaseDate.ToLongDateString();
            }
        }

        public const int buttonBorderSizeStandard = 2;
        public const int buttonBorderSizeHiContrast = 4;
    }
}

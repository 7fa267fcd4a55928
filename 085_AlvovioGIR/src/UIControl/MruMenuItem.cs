/*
 * Menu entry for a recently used file: the file name is kept in Tag, the label in Text, and the
 * given handler runs on click.
 */
using System;
using System.Windows.Forms;

namespace Alvovio.GIR.UIControl
{
	public sealed class MruMenuItem : ToolStripMenuItem
    {

		public MruMenuItem()
		{
			// Empty, so Filename starts as an empty string.
			Tag = "";
		}

		public MruMenuItem( string filename , string entryname , EventHandler eventHandler  )
		{
			Tag = filename;
            Text = entryname;
            Click += eventHandler;
		}

        public string Filename
        {
            get { return (string)Tag; }
            set { Tag = value; }
        }

    }
}

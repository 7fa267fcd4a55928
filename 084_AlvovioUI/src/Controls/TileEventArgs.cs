using FlavorNS;
using MgSoft;
using MgSoft.ComponentModels;
using Alvovio.UI.Controls;
using System.Windows.Forms;
using Alvovio.UI.Themes;
using static Alvovio.UI.Themes.Enterprise;


namespace Alvovio.UI.Controls
{
        /// <summary>
        /// Event data for a Tile; the constructor is internal, so code outside this assembly can
        /// read the Tile but cannot create the arguments.
        /// </summary>
        public class TileEventArgs
        {
            /// <summary> Reference to the Tile the event relates to.</summary>
            public readonly Tile Tile;

            /// <summary>
            /// The tile is stored as given; a null argument is not rejected.
            /// </summary>
            internal TileEventArgs(Tile t)
            {
                this.Tile = t;
            }
        }
}

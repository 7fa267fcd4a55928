using System.Windows.Forms;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProCustomRE
{
	/// <summary>
	/// Helper class to be embedded in part of the smart designer code in order to be picked
	/// up by Bartender during importing process.
	/// </summary>
	public class ForLocalization
	{

		/// <summary>
		/// Keeps the type non-static with a public parameterless constructor so that it can be
		/// instantiated.
		/// </summary>
		public ForLocalization() {}
	}
}

/*
 * Holds the settings for a round dial: radii, widths and colors for three kinds of scale lines, a
 * base arc, a needle, scale numbers, five caps and five colored ranges. Every value sits behind a
 * plain get/set property that stores what it is given, with no range checks. Array properties hand
 * out and accept the arrays themselves. Clone copies the object field by field, so a clone shares
 * those arrays with the original. RealFont is the only property that computes anything: it builds
 * a Font from FontName and FontSize, and splits a Font back into those two fields.
 */
using System;
using System.Drawing;
using EPO.Framework.Objects;
using System.ComponentModel;
namespace DatabaseSchema
{
	[Serializable()]
	[ShortTypeName("GaugeProperties")]
	public class GaugeProperties :  ICloneable
	{
		int scaleLinesInterInnerRadius = 0;
		int scaleLinesInterOuterRadius = 0;
		int scaleLinesMajorInnerRadius = 0;
		int scaleLinesMajorOuterRadius = 0;
		int scaleLinesMinorInnerRadius = 0;
		int scaleLinesMinorOuterRadius = 0;
		int scaleNumbersRadius = 0;
		Color scaleLinesInterColor = Color.Black;
		Color scaleLinesMajorColor = Color.Black;
		Color scaleLinesMinorColor = Color.Black;
		Color scaleNumbersColor = Color.Black;
		Color baseArcColor = Color.Black;
		/// <summary>
		/// Index stored as a byte. Nothing here checks it against the five-entry cap arrays below.
		/// </summary>
		byte cap_Idx = 0;
		/// <summary>
		/// The cap arrays each start with five entries. Their setters accept arrays of any length,
		/// so the three arrays can end up with different lengths.
		/// </summary>
		Color[] capColors = {Color.Black, Color.Black, Color.Black, Color.Black, Color.Black} ;
		Point[] capPositions = {new Point(0, 0), new Point(0, 0), new Point(0, 0), new Point(0, 0), new Point(0, 0)};
		string[] capsTexts =  {"", "", "", "", ""} ;
		int baseArcRadius = 0;
		int baseArcStart = 0;
		int baseArcSweep = 0;
		int baseArcWidth = 0;
		Color needleColor1 = Color.Black;
		Color needleColor2 = Color.Black;
		/// <summary>
		/// Left unset, so it is the default Point at (0, 0).
		/// </summary>
		Point center;
		int minValue = 0;
		int maxValue = 0;
		int needleRadius = 0;
		int needleType = 0;
		int needleWidth = 0;
		int scaleLinesInterWidth = 0;
		int scaleLinesMajorWidth = 0;
		int scaleLinesMinorWidth = 0;
		int scaleLinesMajorStepValue = 0;
		int scaleLinesMinorNumOf = 0;
		/// <summary>
		/// Null until it is set.
		/// </summary>
		string scaleNumbersFormat;
		string fontName = "Microsoft Sans Serif"; //the default value that gdi+ uses when you do msdn example
		/// <summary>
		/// Zero makes RealFont fall back to its default font.
		/// </summary>
		int fontSize = 0;
		int scaleNumbersRotation = 0;
		int scaleNumbersStartScaleLine = 0;
		/// <summary>
		/// Starts at 1, while the other counts start at 0.
		/// </summary>
		int scaleNumbersStepScaleLines = 1;
		int width = 0;
		int height = 0;

		byte rangeIdx = 0;
		/// <summary>
		/// All five entries start false, so no range is enabled by default even though the arrays
		/// below hold values.
		/// </summary>
		bool[]   rangeEnabled    = new bool[5]              ;
		Color[]  rangeColor      = {Color.Lime, Color.Yellow, Color.Red, Color.Black, Color.White};
		/// <summary>
		/// Default start and end values give range 0 from -100 to 300 and range 1 from 300 to 400;
		/// the other three ranges run from 0 to 0.
		/// </summary>
		float[]  rangeStartValue = {-100, 300, 0, 0, 0} ;
		float[]  rangeEndValue   = { 300, 400, 0, 0, 0};
		int[]    rangeInnerRadius = {70, 70, 70, 70, 70};
		int[]    rangeOuterRadius = {80, 80, 80, 80, 80};

		/// <summary>
		/// Empty: every default comes from the field initializers above.
		/// </summary>
		public GaugeProperties()
		{
		}

		[Field]
		public int ScaleLinesInterInnerRadius
		{
			get { return scaleLinesInterInnerRadius; }
			set { scaleLinesInterInnerRadius = value; }
		}

		[Field]
		public int ScaleLinesInterOuterRadius
		{
			get { return scaleLinesInterOuterRadius; }
			set { scaleLinesInterOuterRadius = value; }
		}

		[Field]
		public int ScaleLinesMajorInnerRadius
		{
			get { return scaleLinesMajorInnerRadius; }
			set { scaleLinesMajorInnerRadius = value; }
		}

		[Field]
		public int ScaleLinesMajorOuterRadius
		{
			get { return scaleLinesMajorOuterRadius; }
			set { scaleLinesMajorOuterRadius = value; }
		}

		[Field]
		public int ScaleLinesMinorInnerRadius
		{
			get { return scaleLinesMinorInnerRadius; }
			set { scaleLinesMinorInnerRadius = value; }
		}

		[Field]
		public int ScaleLinesMinorOuterRadius
		{
			get { return scaleLinesMinorOuterRadius; }
			set { scaleLinesMinorOuterRadius = value; }
		}

		[Field]
		public int ScaleNumbersRadius
		{
			get { return scaleNumbersRadius; }
			set { scaleNumbersRadius = value; }
		}

		[Field]
		public Color ScaleLinesInterColor
		{
			get { return scaleLinesInterColor; }
			set { scaleLinesInterColor = value; }
		}

		[Field]
		public Color ScaleLinesMajorColor
		{
			get { return scaleLinesMajorColor; }
			set { scaleLinesMajorColor = value; }                           
		}

		[Field]
		public Color ScaleLinesMinorColor
		{
			get { return scaleLinesMinorColor; }
			set { scaleLinesMinorColor = value; }
		}

		[Field]
		public Color ScaleNumbersColor
		{
			get { return scaleNumbersColor; }
			set { scaleNumbersColor = value; }
		}

		[Field]
		public Color BaseArcColor
		{
			get { return baseArcColor; }
			set { baseArcColor = value; }
		}

		/// <summary>
		/// Browsable(false) hides this property in a PropertyGrid; it is still read and written
		/// through code.
		/// </summary>
		[Field]
		[Browsable(false)]
		public byte Cap_Idx
		{
			get { return cap_Idx; }
			set { cap_Idx = value; }
		}

		[Field]
		public Color[] CapColors
		{
			// Returns the live array, so editing one of its entries changes this object without
			// calling the setter.
			get { return capColors; }
			set { capColors = value; }
		}

		[Field]
		public Point[] CapPositions
		{
			get { return capPositions; }
			set { capPositions = value; }
		}

		[Field]
		public string[] CapsTexts
		{
			get { return capsTexts; }
			set { capsTexts = value; }
		}
		
		[Field]
		public int BaseArcRadius
		{
			get { return baseArcRadius; }
			set { baseArcRadius = value; }
		}

		[Field]
		public int BaseArcStart
		{
			get { return baseArcStart; }
			set { baseArcStart = value; }
		}

		[Field]
		public int BaseArcSweep
		{
			get { return baseArcSweep; }
			set { baseArcSweep = value; }
		}

		[Field]
		public int BaseArcWidth
		{
			get { return baseArcWidth; }
			set { baseArcWidth = value; }
		}

		[Field]
		public Point Center
		{
			get { return center; }
			set { center = value; }
		}

		[Field]
		public int MinValue
		{
			get { return minValue; }
			set { minValue = value; }
		}

		[Field]
		public int MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; }
		}

		[Field]
		public Color NeedleColor1
		{
			get { return needleColor1; }
			set { needleColor1 = value; }
		}

		[Field]
		public Color NeedleColor2
		{
			get { return needleColor2; }
			set { needleColor2 = value; }
		}

		[Field]
		public int NeedleRadius
		{
			get { return needleRadius; }
			set { needleRadius = value; }
		}

		[Field]
		public int NeedleType
		{
			get { return needleType; }
			set { needleType = value; }
		}

		[Field]
		public int NeedleWidth
		{
			get { return needleWidth; }
			set { needleWidth = value; }
		}

		[Field]
		public int ScaleLinesInterWidth
		{
			get { return scaleLinesInterWidth; }
			set { scaleLinesInterWidth = value; }
		}

		[Field]
		public int ScaleLinesMajorWidth
		{
			get { return scaleLinesMajorWidth; }
			set { scaleLinesMajorWidth = value; }
		}

		[Field]
		public int ScaleLinesMinorWidth
		{
			get { return scaleLinesMinorWidth; }
			set { scaleLinesMinorWidth = value; }
		}
		
		[Field]
		public int ScaleLinesMajorStepValue
		{
			get { return scaleLinesMajorStepValue; }
			set { scaleLinesMajorStepValue = value; }
		}

		[Field]
		public int ScaleLinesMinorNumOf
		{
			get { return scaleLinesMinorNumOf; }
			set { scaleLinesMinorNumOf = value; }
		}

		[Field]
		public string ScaleNumbersFormat
		{
			get { return scaleNumbersFormat; }
			set { scaleNumbersFormat = value; }
		}

		[Field]
		public int ScaleNumbersRotation
		{
			get { return scaleNumbersRotation; }
			set { scaleNumbersRotation = value; }
		}

		/// <summary>
		/// Has no Field attribute; it works only through FontName and FontSize.
		/// </summary>
		public Font RealFont
		{
			// Builds a new Font on every read, so the caller owns the result. Example: with
			// FontName "Arial" and FontSize 0 the getter returns GenericSansSerif at size 25, not
			// Arial.
			get { 
					if ((FontName == null) || (FontName == "") || (FontSize == 0))
					     return new Font(FontFamily.GenericSansSerif, 25);
					else return new Font(FontName, FontSize); 
				}
			// Keeps only the family name and the size. Style and unit are dropped, and the size is
			// truncated: 10.5 becomes 10. A null Font throws NullReferenceException.
			set { 
					FontName = value.FontFamily.Name;
					FontSize = (int) value.Size;
				}
		}

		[Field]
		[Browsable(false)]
		public string FontName
		{
			get { return fontName; }
			set { fontName = value; }
		}

		[Field]
		[Browsable(false)]
		public int FontSize
		{
			get { return fontSize; }
			set { fontSize = value; }
		}	
		
		[Field]
		public int ScaleNumbersStartScaleLine
		{
			get { return scaleNumbersStartScaleLine; }
			set { scaleNumbersStartScaleLine = value; }
		}

		[Field]
		public int ScaleNumbersStepScaleLines
		{
			get { return scaleNumbersStepScaleLines; }
			set { scaleNumbersStepScaleLines = value; }
		}

		[Field]
		[Browsable(false)]
		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		[Field]
		[Browsable(false)]
		public int Height
		{
			get { return height; }
			set { height = value; }
		}

//RANGE STUFF -------------------------------------

			public object Clone()
			{
				// MemberwiseClone makes a shallow copy. Color and Point are structs, so they are
				// copied by value. The cap and range arrays are shared, so writing an entry
				// through the clone also changes the original. Only assigning a new array to one
				// object separates them.
				return this.MemberwiseClone();
			}

		[Field]
		public byte RangeIdx
		{
			// Stored as a byte with no check against the five-entry range arrays.
			get{return rangeIdx;}
			set{rangeIdx = value;}
		}

		/// <summary>
		/// The range arrays below are read one index at a time across all six. The setters do not
		/// keep their lengths equal.
		/// </summary>
		[Field]
		public bool[]  RangeEnabled
		{
			get{return rangeEnabled;}
			set{rangeEnabled = value;}
		}

		[Field]
		public Color[]  RangeColor
		{
			get{return rangeColor;}
			set{rangeColor = value;}
		}

		/// <summary>
		/// Float values, unlike the int MinValue and MaxValue. Nothing requires a start value to be
		/// less than its end value.
		/// </summary>
		[Field]
		public float[]  RangeStartValue
		{
			get{return rangeStartValue;}
			set{rangeStartValue = value;}
		}
	
		[Field]
		public float[]  RangeEndValue
		{
			get{return rangeEndValue;}
			set{rangeEndValue = value;}
		}

		/// <summary>
		/// Defaults are 70 for each inner radius and 80 for each outer radius, a band 10 units wide
		/// for every range.
		/// </summary>
		[Field]
		public int[]  RangeInnerRadius
		{
			get{return rangeInnerRadius;}
			set{rangeInnerRadius = value;}
		}

		[Field]
		public int[]  RangeOuterRadius
		{
			get{return rangeOuterRadius;}
			set{rangeOuterRadius = value;}
		}
	}
}

/*
 * Remembers at most one chart data point picked by a click and marks it by giving it a marker
 * whose format is a single space. Attach moves that marker from the previously held point to the
 * new one, and Reset clears it. Tag and ExtraParameters pass straight through to the held point
 * and do nothing when none is held. HasSameKeyWith tells whether another point matches the held
 * one.
 */
using Infragistics.Windows.Chart;

namespace ObmeLix.UI.Dashboard
{
    public class ClickedDataPoint
    {
        private DataPoint _clickedDataPoint = null;

        public bool HasValue
        {
            get
            {
                return this._clickedDataPoint != null;
            }
        }

        public object Tag
        {
            get
            {
                if (this._clickedDataPoint != null)
                {
                    return this._clickedDataPoint.Tag;
                }
                return null;
            }
            set
            {
                if (this._clickedDataPoint != null)
                {
                    this._clickedDataPoint.Tag = value;
                }
            }
        }

        public object ExtraParameters
        {
            get
            {
                if (this._clickedDataPoint != null)
                {
                    return this._clickedDataPoint.ExtraParameters;
                }
                return null;
            }
            set
            {
                if (this._clickedDataPoint != null)
                {
                    this._clickedDataPoint.ExtraParameters = value;
                }
            }
        }

        public void Reset()
        {
            this.Attach(null);
        }

        /// <summary>
        /// The old point's marker is removed before the field is overwritten, so at most one point
        /// carries the click marker at a time; passing null only clears it.
        /// </summary>
        public void Attach(DataPoint dp)
        {
            if (_clickedDataPoint != null)
            {
                this._clickedDataPoint.Marker = null;
            }
            this._clickedDataPoint = dp;
            if (this._clickedDataPoint != null)
            {
                this._clickedDataPoint.Marker = new Marker() { Format = " " };
            }
        }

        public bool HasSameKeyWith(DataPoint dp)
        {
            if ((this._clickedDataPoint == null) || (dp == null))
            {
                return false;
            }

            // When the held point has neither key value set, only the very same object counts as a
            // match.
            if ((this._clickedDataPoint.Tag == null) && (this._clickedDataPoint.ExtraParameters == null))
            {
                return this._clickedDataPoint == dp;
            }
            else
            {
                // Each key is compared only when the held point has it, and a null on the held
                // side is skipped. For example, a held Tag "A" with null ExtraParameters matches a
                // point with Tag "A" whatever its ExtraParameters.
                if (((this._clickedDataPoint.Tag != null) && (!this._clickedDataPoint.Tag.Equals(dp.Tag)))
                    || ((this._clickedDataPoint.ExtraParameters != null) && (!this._clickedDataPoint.ExtraParameters.Equals(dp.ExtraParameters))))
                {
                    return false;
                }

                return true;
            }
        }
    }
}

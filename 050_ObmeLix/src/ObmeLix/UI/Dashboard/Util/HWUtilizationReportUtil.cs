/*
 * Supplies chart and grid helpers for the hardware utilization views. Column definitions for the
 * CPU, disk, memory and NIC grids are rebuilt on every read. GetAxisMaximum rounds a percentage up
 * to a multiple of five. GetDiscreteLineData splits hourly data into runs of consecutive hours so
 * that gaps break the line. GetAxisTime stretches one day's time of day across the week that ends
 * on that day, and the weekly branch of GetDiscreteLineData samples one day per week to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class HWUtilizationReportUtil
    {
        //--- Grid View Column Header Definitions ------------------------------

        /// <summary>
        /// Returns CPU utilization list view column header definition
        /// </summary>
        public static GridViewColumnHeaderDefinition[] CPUUtilizationColumnHeaders
        {
            // A new array of new definitions is built on each read, so a caller that changes one
            // does not affect later reads.
            get
            {
                return new GridViewColumnHeaderDefinition[]
                { 
                    new GridViewColumnHeaderDefinition()
                    {
                        // Binding paths are plain strings, so renaming the bound property does not
                        // update them.
                        Header = Resource.WPFDashboard.Header_CPUUtilizationInPercent,
                        BindingPath = "CPUUtilization"
                    }
                };
            }
        }

        /// <summary>
        /// Returns disk utilization list view column header definition
        /// </summary>
        public static GridViewColumnHeaderDefinition[] DiskUtilizationColumnHeaders
        {
            // Three columns, in display order: disk name, volume description and throughput.
            get
            {
                return new GridViewColumnHeaderDefinition[]
                { 
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.TableColumn_DiskName,
                        BindingPath = "DiskName"
                    },
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.TableColumn_VolumeNames,
                        BindingPath = "VolumesDesc"
                    },
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.Header_DiskThroughput,
                        BindingPath = "Throughput"
                    }
                };
            }
        }

        /// <summary>
        /// Returns memory utilization list view column header definition
        /// </summary>
        public static GridViewColumnHeaderDefinition[] MemoryUtilizationColumnHeaders
        {
            // Four columns: memory usage and capacity, then the PF usage and PF capacity columns.
            get
            {
                return new GridViewColumnHeaderDefinition[]
                { 
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.Header_MemoryUtilization,
                        BindingPath = "Usage"
                    },
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.Header_MemoryCapacity,
                        BindingPath = "Capacity"
                    },
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.Header_PFUtilization,
                        BindingPath = "PFUsage"
                    },
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.Header_PFCapacity,
                        BindingPath = "PFCapacity"
                    }
                };
            }
        }

        /// <summary>
        /// Returns NIC utilization list view column header definition
        /// </summary>
        public static GridViewColumnHeaderDefinition[] NicUtilizationColumnHeaders
        {
            // Three columns: usage, link speed and MAC address.
            get
            {
                return new GridViewColumnHeaderDefinition[]
                { 
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.Header_NicUtilization,
                        BindingPath = "Usage"
                    },
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.TableColumn_NICSpeed,
                        BindingPath = "LinkSpeed"
                    },
                    new GridViewColumnHeaderDefinition()
                    {
                        Header = Resource.WPFDashboard.TableColumn_MACAddress,
                        BindingPath = "MacAddress"
                    }
                };
            }
        }

        /// <summary>
        /// Gets axis maximum of utilization percentage
        /// </summary>
        /// <param name="maxValue">maximus value</param>
        public static double GetAxisMaximum(double maxValue)
        {
            // The step, and also the smallest value the method ever returns.
            const double AxisIncrement = 5;             // axis increment

            //Make axis maximum integer times of 5; for instance,
            //from 14 to 15, from 17 to 20, from 99 to 100

            double axisMax = AxisIncrement;

            // Values outside 0 to 100 skip the loop and return 5. This includes negatives and NaN,
            // because every comparison with NaN is false.
            if (maxValue >= 0 && maxValue <= 100)
            {
                // Raises axisMax in steps of 5 until it reaches maxValue. For 17 the steps are 5,
                // 10, 15, 20, so it returns 20. An exact multiple such as 15 stays 15, and 0 gives
                // 5.
                for (; axisMax < maxValue; axisMax += AxisIncrement)
                {
                }
            }

            return axisMax;
        }

        /// <summary>
        /// Splits the series into runs of keys that fall on consecutive hours. Each missing hour
        /// ends the current run, and the next present hour starts a new dictionary.
        /// </summary>
        public static IEnumerable<IDictionary<DateTime, double>> GetDiscreteLineData(IDictionary<DateTime, double> data, DateType type)
        {
            List<IDictionary<DateTime, double>> result = new List<IDictionary<DateTime, double>>();

            // Null or empty input gives an empty list, never null.
            if (data == null || data.Count == 0)
            {
                return result;
            }

            DateTime minDate = data.Keys.Min();
            DateTime maxDate = data.Keys.Max();

            IDictionary<DateTime, double> currentPart = null;
            // Walks hour by hour from the earliest to the latest key and matches keys by exact
            // DateTime equality. A key that is not a whole number of hours from minDate is never
            // visited and so is dropped.
            for (DateTime current = minDate; current <= maxDate; current += TimeSpan.FromHours(1))
            {
                if (data.ContainsKey(current))
                {
                    // A part is created and added only when a present hour is found, so the result
                    // never holds an empty dictionary.
                    if (currentPart == null)
                    {
                        currentPart = new Dictionary<DateTime, double>();
                        result.Add(currentPart);
                    }

                    currentPart.Add(current, data[current]);
                }
                else if (currentPart != null)
                {
                    // Closing the run here makes the next present hour start a new part.
                    currentPart = null;
                }

                // In weekly mode, after 23:00 the walk jumps 6 days, and the loop's extra hour
                // lands on 00:00 seven days after the day just walked. For example, Monday 23:00
                // becomes Sunday 23:00, then the next Monday 00:00. Only one day per week is read,
                // and the skipped days do not break a run.
                if (type == DateType.Weekly && current.Hour == 23)
                {
                    current += TimeSpan.FromDays(6);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets x axis time of chart. In weekly report, the time of day is stretched
        /// over the week ending on its day. This method is to return the adjusted time.
        /// </summary>
        public static DateTime GetAxisTime(DateTime time, DateType type)
        {
            // Daily and other modes plot the time unchanged.
            if (type != DateType.Weekly)
            {
                return time;
            }

            const int HoursOfOneDay = 24;
            const int MinutesOfOneHour = 60;

            // One minute of the day maps to 7 days / 1440 minutes, which is 7 real minutes. The
            // integer division is exact, giving 4,200,000,000 ticks.
            long oneMinuteInTicks = TimeSpan.FromDays(7).Ticks / HoursOfOneDay / MinutesOfOneHour;
            // Seconds and smaller parts are dropped. At 12:00, 720 minutes times 7 gives 5040
            // minutes, which is 3.5 days.
            long durationInTicks = (time.Hour * MinutesOfOneHour + time.Minute) * oneMinuteInTicks;
            // The stretched week starts at midnight six days before the time's own day. A Saturday
            // at 12:00 starts from the previous Sunday 00:00 and lands on Wednesday 12:00.
            DateTime startDate = DateTimeUtil.PrecisionToDay(time).AddDays(-6);

            // The latest time, 23:59, maps to 6 days 23 h 53 min after the start. The result
            // therefore always stays before the midnight that follows the original day.
            return startDate.AddTicks(durationInTicks);
        }
    }
}

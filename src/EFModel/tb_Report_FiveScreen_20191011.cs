/*
 * Has the same members and types as tb_Report_FiveScreen, so rows can be copied between the two by
 * property name. It holds a LastYear value, twelve month values and 31 day values, all nullable
 * decimals, plus a creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Report_FiveScreen_20191011
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public Nullable<decimal> LastYear { get; set; }
        public Nullable<decimal> Jan { get; set; }
        public Nullable<decimal> Feb { get; set; }
        public Nullable<decimal> Mar { get; set; }
        public Nullable<decimal> Apr { get; set; }
        public Nullable<decimal> May { get; set; }
        public Nullable<decimal> Jun { get; set; }
        public Nullable<decimal> Jul { get; set; }
        public Nullable<decimal> Aug { get; set; }
        /// <summary>
        /// September is named Sept, not Sep, so a name built from a three-letter abbreviation fails
        /// for month 9 unless it is mapped separately; month 11 gives Nov as expected.
        /// </summary>
        public Nullable<decimal> Sept { get; set; }
        public Nullable<decimal> Oct { get; set; }
        public Nullable<decimal> Nov { get; set; }
        public Nullable<decimal> Dec { get; set; }
        /// <summary>
        /// The day columns use unpadded numbers, for example day 4 is day4 and day 21 is day21. No
        /// member selects a column by number.
        /// </summary>
        public Nullable<decimal> day1 { get; set; }
        public Nullable<decimal> day2 { get; set; }
        public Nullable<decimal> day3 { get; set; }
        public Nullable<decimal> day4 { get; set; }
        public Nullable<decimal> day5 { get; set; }
        public Nullable<decimal> day6 { get; set; }
        public Nullable<decimal> day7 { get; set; }
        public Nullable<decimal> day8 { get; set; }
        public Nullable<decimal> day9 { get; set; }
        public Nullable<decimal> day10 { get; set; }
        public Nullable<decimal> day11 { get; set; }
        public Nullable<decimal> day12 { get; set; }
        public Nullable<decimal> day13 { get; set; }
        public Nullable<decimal> day14 { get; set; }
        public Nullable<decimal> day15 { get; set; }
        public Nullable<decimal> day16 { get; set; }
        public Nullable<decimal> day17 { get; set; }
        public Nullable<decimal> day18 { get; set; }
        public Nullable<decimal> day19 { get; set; }
        public Nullable<decimal> day20 { get; set; }
        public Nullable<decimal> day21 { get; set; }
        public Nullable<decimal> day22 { get; set; }
        public Nullable<decimal> day23 { get; set; }
        public Nullable<decimal> day24 { get; set; }
        public Nullable<decimal> day25 { get; set; }
        public Nullable<decimal> day26 { get; set; }
        public Nullable<decimal> day27 { get; set; }
        public Nullable<decimal> day28 { get; set; }
        public Nullable<decimal> day29 { get; set; }
        public Nullable<decimal> day30 { get; set; }
        /// <summary>
        /// day29, day30 and day31 are present on every row whatever the month, and stay null on a
        /// new object until they are written.
        /// </summary>
        public Nullable<decimal> day31 { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

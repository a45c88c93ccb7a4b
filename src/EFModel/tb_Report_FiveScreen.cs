/*
 * Holds one named report row: a LastYear value, one value for each month and one for each day of
 * the month, all nullable decimals, plus a creation time. No value is derived from another inside
 * this class.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Report_FiveScreen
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
        /// The September column is named Sept, not Sep. Code that builds property names from
        /// three-letter month abbreviations must map month 9 separately; the other months match,
        /// for example month 3 gives Mar.
        /// </summary>
        public Nullable<decimal> Sept { get; set; }
        public Nullable<decimal> Oct { get; set; }
        public Nullable<decimal> Nov { get; set; }
        public Nullable<decimal> Dec { get; set; }
        /// <summary>
        /// Day columns run from day1 to day31 with no padding, so day 7 maps to day7, not day07.
        /// Nothing here picks a column from a number, so that needs a switch or a lookup by name.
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
        /// All 31 day columns exist on every row. For a month with fewer days, the extra columns
        /// hold whatever was written to them, which is null on a new object.
        /// </summary>
        public Nullable<decimal> day31 { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Report_FiveScreenStandard
    {
        /// <summary>
        /// Same month columns as tb_Report_FiveScreen, without the day columns.
        /// </summary>
        public string ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// These are nullable decimals; a missing month is null, not zero.
        /// </summary>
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
        /// Spelled Sept here too, matching the other report tables.
        /// </summary>
        public Nullable<decimal> Sept { get; set; }
        public Nullable<decimal> Oct { get; set; }
        public Nullable<decimal> Nov { get; set; }
        public Nullable<decimal> Dec { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Report_FiveScreenConfig
    {
        /// <summary>
        /// Min and Max are nullable, so a figure may have no lower bound, no upper bound, or
        /// neither.
        /// </summary>
        public string ID { get; set; }
        public string Name { get; set; }
        public Nullable<decimal> Min { get; set; }
        public Nullable<decimal> Max { get; set; }
        /// <summary>
        /// Scale is a nullable int and may be absent.
        /// </summary>
        public Nullable<int> Scale { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

/*
 * Partial class shaped like tb_Plan_243, but with a single BadCount in place of the repair count
 * and the two scrap counts, and with IsFinish placed before CreateTime. Its numeric and time
 * values are Nullable.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Plan_Punch
    {
        public string ID { get; set; }
        public string OrderNo { get; set; }
        public Nullable<int> Item { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> OrderCount { get; set; }
        public Nullable<int> LyCount { get; set; }
        public Nullable<int> CompleteCount { get; set; }
        public Nullable<int> BadCount { get; set; }
        public string Des { get; set; }
        public Nullable<int> IsFinish { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

/*
 * Partial class with the same properties, types and order as tb_Plan_243: order and part numbers,
 * an item, six Nullable counts, Des, creation time and IsFinish. An unset count is null, not zero.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Plan_247
    {
        public string ID { get; set; }
        public string OrderNo { get; set; }
        public Nullable<int> Item { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> OrderCount { get; set; }
        public Nullable<int> LyCount { get; set; }
        public Nullable<int> CompleteCount { get; set; }
        public Nullable<int> RepairCount { get; set; }
        public Nullable<int> ScrapCount1 { get; set; }
        public Nullable<int> ScrapCount2 { get; set; }
        public string Des { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public Nullable<int> IsFinish { get; set; }
    }
}

/*
 * Partial class holding one plan line: order number, item, part number, order, Ly, complete and
 * repair counts, two scrap counts, Des, creation time and IsFinish. Its int and DateTime values
 * are Nullable, so an unset value reads as null rather than zero, and sums over them need null
 * handling.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Plan_243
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

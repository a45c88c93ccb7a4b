/*
 * Partial class with the same properties, types and order as tb_Plan_Punch: order and part
 * numbers, item, order, Ly, complete and bad counts, Des, IsFinish and creation time, with every
 * number Nullable.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Plan_Punch_20200509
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

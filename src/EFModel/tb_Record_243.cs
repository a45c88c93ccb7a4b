/*
 * Partial class holding two part numbers, each with its own Nullable creation time, plus box and
 * order numbers and the Nullable ints Flag and Type.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Record_243
    {
        public string ID { get; set; }
        public string PartNo1 { get; set; }
        public string PartNo2 { get; set; }
        public string BoxNo { get; set; }
        public string OrderNo { get; set; }
        public Nullable<System.DateTime> CreateTime1 { get; set; }
        public Nullable<System.DateTime> CreateTime2 { get; set; }
        public Nullable<int> Flag { get; set; }
        public Nullable<int> Type { get; set; }
    }
}

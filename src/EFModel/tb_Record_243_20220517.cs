/*
 * Partial class with the same properties, types and order as tb_Record_243: two part numbers, box
 * and order numbers, two creation times, Flag and Type.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Record_243_20220517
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

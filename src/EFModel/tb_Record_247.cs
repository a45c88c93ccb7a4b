/*
 * Partial class with the properties of tb_Record_243 in the same order, followed by a Nullable
 * ToVisual, a Nullable finish time and a device number.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Record_247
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
        public Nullable<int> ToVisual { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
        public string DeviceNo { get; set; }
    }
}

/*
 * Partial class logging an ItemValue string for a device number and address, with a Nullable
 * creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PunchValueRecord
    {
        public string ID { get; set; }
        public string DeviceNo { get; set; }
        public string Address { get; set; }
        public string ItemValue { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

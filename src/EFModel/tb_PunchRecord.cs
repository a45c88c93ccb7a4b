/*
 * Partial class logging a scanned barcode with its Nullable scan time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PunchRecord
    {
        public string ID { get; set; }
        public string BarCode { get; set; }
        public Nullable<System.DateTime> ScanTime { get; set; }
    }
}

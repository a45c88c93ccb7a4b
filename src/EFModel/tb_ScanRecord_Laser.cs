/*
 * Logs one scanned barcode with its scan time, LeftOrRight side and MCode, under a long ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ScanRecord_Laser
    {
        public long ID { get; set; }
        public string BarCode { get; set; }
        public Nullable<System.DateTime> ScanTime { get; set; }
        public string LeftOrRight { get; set; }
        public string MCode { get; set; }
    }
}

/*
 * Summarises scanning for a production date and work class: a total Qty and, for each of two scan
 * positions, a count and an unscanned count. Nothing here computes one count from another.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ScanAnalysis
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> ProductDate { get; set; }
        /// <summary>
        /// workClass starts with a lowercase letter here, unlike WorkClass in other classes, which
        /// matters to any code that maps columns by exact name.
        /// </summary>
        public string workClass { get; set; }
        public Nullable<int> Qty { get; set; }
        public string ScanPosition1 { get; set; }
        public Nullable<int> P_Qty1 { get; set; }
        public Nullable<int> P_UnScanQty1 { get; set; }
        public string ScanPosition2 { get; set; }
        public Nullable<int> P_Qty2 { get; set; }
        public Nullable<int> P_UnScanQty2 { get; set; }
    }
}

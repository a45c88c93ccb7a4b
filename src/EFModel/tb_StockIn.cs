/*
 * Records one stock-in barcode with a pass value, creation time, paint code and ZcCode. The first
 * member names are lowercase, so code that maps by exact name has to use them as written.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_StockIn
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string pass { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string paintCode { get; set; }
        public string ZcCode { get; set; }
    }
}

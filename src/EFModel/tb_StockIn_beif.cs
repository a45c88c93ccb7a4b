/*
 * Holds only the first four tb_StockIn members; paintCode and ZcCode have no place here, so
 * copying from tb_StockIn drops them.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_StockIn_beif
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string pass { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
    }
}

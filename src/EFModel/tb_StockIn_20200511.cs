/*
 * Has the same members and types as tb_StockIn, including the lowercase barcode, pass and
 * createTime, so rows can be copied between the two by property name.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_StockIn_20200511
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string pass { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string paintCode { get; set; }
        public string ZcCode { get; set; }
    }
}

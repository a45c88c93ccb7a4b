/*
 * Partial class logging a barcode with its product name and a Nullable creation time, under a
 * string ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ProductSotckIn
    {
        public string ID { get; set; }
        public string BarCode { get; set; }
        public string ProductName { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

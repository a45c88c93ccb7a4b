/*
 * Partial class recording one print: barcode, print code, color name, color and color code,
 * product name and product info, a Nullable int PrintType and a Nullable print time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PrintRecord
    {
        public string ID { get; set; }
        public string BarCode { get; set; }
        public string PrintCode { get; set; }
        public string ColorName { get; set; }
        public string Color { get; set; }
        public string ColorCode { get; set; }
        public string ProductName { get; set; }
        public string ProductInfo { get; set; }
        public Nullable<int> PrintType { get; set; }
        public Nullable<System.DateTime> PrintTime { get; set; }
    }
}

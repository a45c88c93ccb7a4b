/*
 * Records a colour string against a barcode, with a creation time; the member names are
 * capitalised, unlike tb_StockIn.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_StockInColor
    {
        public string ID { get; set; }
        public string Barcode { get; set; }
        public string ColorInfo { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}

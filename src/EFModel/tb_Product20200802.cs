/*
 * Partial class with tb_Product's properties through IsHigh, minus ProjectID: product and type
 * IDs, stock number, part and product names, color, part number, Nullable Rows, Cols and Layers,
 * picture path, Des, isImport, device number.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Product20200802
    {
        public string ProductID { get; set; }
        public string ProductTypeID { get; set; }
        public string StockNo { get; set; }
        public string PartName { get; set; }
        public string ProductName { get; set; }
        public string ColorName { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> Rows { get; set; }
        public Nullable<int> Cols { get; set; }
        public Nullable<int> Layers { get; set; }
        public string PicturePath { get; set; }
        public string Des { get; set; }
        public Nullable<int> isImport { get; set; }
        public string DeviceNo { get; set; }
        public Nullable<int> IsHigh { get; set; }
    }
}

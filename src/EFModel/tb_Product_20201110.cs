/*
 * Partial class matching tb_Product except that PackQty is absent: product, type and project IDs,
 * stock number, names, color, part number, Nullable Rows, Cols and Layers, picture path, Des,
 * isImport, device number, IsHigh and a Nullable int OrderNo.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Product_20201110
    {
        public string ProductID { get; set; }
        public string ProductTypeID { get; set; }
        public string ProjectID { get; set; }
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
        public Nullable<int> OrderNo { get; set; }
    }
}

/*
 * Partial class with the product properties ending at isImport: product and type IDs, stock
 * number, part and product names, color, part number, Nullable Rows, Cols and Layers, picture path
 * and Des. It has no project ID, device number or IsHigh.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Product_20200513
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
    }
}

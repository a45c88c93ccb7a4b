/*
 * Partial class with the properties of tb_Product up to IsHigh, in the same types and order, but
 * without OrderNo and PackQty: IDs, stock and part numbers, names, color, Rows, Cols, Layers,
 * picture path, Des, isImport and device number.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Product0912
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
    }
}

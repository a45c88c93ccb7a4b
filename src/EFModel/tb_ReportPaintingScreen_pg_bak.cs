/*
 * Partial class with the same properties, types and order as tb_ReportPaintingScreen_pg: color,
 * productInfo, int sumNum and hgNum, and five defect name and rate pairs, where only the first
 * rate is a non-nullable decimal.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ReportPaintingScreen_pg_bak
    {
        public string color { get; set; }
        public string productInfo { get; set; }
        public int sumNum { get; set; }
        public int hgNum { get; set; }
        public string DefectName1 { get; set; }
        public decimal defectRate1 { get; set; }
        public string DefectName2 { get; set; }
        public Nullable<decimal> defectRate2 { get; set; }
        public string DefectName3 { get; set; }
        public Nullable<decimal> defectRate3 { get; set; }
        public string DefectName4 { get; set; }
        public Nullable<decimal> defectRate4 { get; set; }
        public string DefectName5 { get; set; }
        public Nullable<decimal> defectRate5 { get; set; }
    }
}

/*
 * Partial class holding, for a color and productInfo, an int total and hgNum, then five defect
 * names, each with a decimal rate. defectRate1 is a plain decimal that defaults to zero, while
 * defectRate2 to defectRate5 are Nullable and default to null.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ReportPaintingScreen_pg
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

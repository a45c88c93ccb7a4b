/*
 * Partial class with the same properties, types and order as tb_ReportPaintingScreen: color,
 * productInfo, three int counts and two string rates.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_ReportPaintingScreen_bak
    {
        public string color { get; set; }
        public string productInfo { get; set; }
        public int sumNum { get; set; }
        public int oncePassNum { get; set; }
        public string oncePassRate { get; set; }
        public int sumPassNum { get; set; }
        public string sumPassRate { get; set; }
    }
}

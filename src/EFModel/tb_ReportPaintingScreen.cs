/*
 * Partial class holding, for each color and productInfo, a total, a once-pass count and a sum-pass
 * count as ints, with both rates stored as strings.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_ReportPaintingScreen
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

/*
 * Lists one stock number under SpecialStockNo, with a string ID; the property is spelled
 * differently from the class name.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_SpcialStockNo
    {
        public string ID { get; set; }
        public string SpecialStockNo { get; set; }
    }
}

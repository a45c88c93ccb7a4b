/*
 * Adds two string properties, workClass and productInfo, on top of the tb_StockIn entity.
 */
namespace MESClassLibrary.Model
{
    public class StockInModel : EFModel.tb_StockIn
    {
        public string workClass { get; set; }
        public string productInfo { get; set; }
    }
}

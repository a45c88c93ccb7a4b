/*
 * Adds a ProductTypeName property on top of the tb_Product entity.
 */
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.Model
{
    public class ProductModel : EFModel.tb_Product
    {
        public string ProductTypeName { get; set; }
    }
}

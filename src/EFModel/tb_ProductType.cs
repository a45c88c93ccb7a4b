/*
 * Partial class holding a product type's ID, number, name and Des, all as strings.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_ProductType
    {
        public string ProductTypeID { get; set; }
        public string ProductTypeNo { get; set; }
        public string ProductTypeName { get; set; }
        public string Des { get; set; }
    }
}

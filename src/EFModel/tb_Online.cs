/*
 * Lists a part number and its description against a production date, all held as strings.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_Online
    {
        public string ID { get; set; }
        public string ProductDate { get; set; }
        public string PartNo { get; set; }
        public string PartDes { get; set; }
    }
}

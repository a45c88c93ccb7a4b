/*
 * Holds one fine_base_output row; executeByUser and runType are non-nullable, so left unset they
 * save as false and 0.
 */
namespace MESClassLibrary.EFModel {
    public partial class fine_base_output
    {
        public string id { get; set; }
        public string actionName { get; set; }
        public bool executeByUser { get; set; }
        public string outputId { get; set; }
        public string resultURL { get; set; }
        public int runType { get; set; }
    }
}

/*
 * Holds configuration values as strings only, so any numeric or yes/no meaning is parsed by the
 * callers.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_Config
    {
        public string ID { get; set; }
        public string AutoConnectSAP { get; set; }
        public string NotMatch { get; set; }
        public string WorkClass { get; set; }
    }
}

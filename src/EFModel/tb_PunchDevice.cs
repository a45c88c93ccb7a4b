/*
 * Partial class holding a device's ID, number, name and Poject, all as strings.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_PunchDevice
    {
        public string ID { get; set; }
        public string DeviceNo { get; set; }
        public string DeviceName { get; set; }
        public string Poject { get; set; }
    }
}

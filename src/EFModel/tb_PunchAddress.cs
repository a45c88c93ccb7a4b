/*
 * Partial class pairing a device number with an address and Des under an int ID, with a Nullable
 * int RW.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PunchAddress
    {
        public int ID { get; set; }
        public string DeviceNo { get; set; }
        public string Address { get; set; }
        public string Des { get; set; }
        public Nullable<int> RW { get; set; }
    }
}

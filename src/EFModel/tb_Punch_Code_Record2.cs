/*
 * Partial class pairing a barcode with an isOK string and a planID, plus a Nullable creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Punch_Code_Record2
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string isOK { get; set; }
        public string planID { get; set; }
        public Nullable<System.DateTime> createtime { get; set; }
    }
}

/*
 * Has the same members and types as tb_SkidInfo, so a skid row can be copied into it by property
 * name: the skid number, left and right barcodes, layer, colour, creation time and 24 barcode
 * slots.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_SkidInfo_20200904
    {
        public string ID { get; set; }
        public string SkidNo { get; set; }
        public string BarcodeLeft { get; set; }
        public string BarcodeRight { get; set; }
        public string Layer { get; set; }
        public string ColorInfo { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        /// <summary>
        /// Slots are numbered with two digits on each side, for example side 1, slot 3 is
        /// Side_1_BC03 and slot 12 is Side_1_BC12. The only way to reach a slot from a number is by
        /// name or through a switch.
        /// </summary>
        public string Side_1_BC01 { get; set; }
        public string Side_1_BC02 { get; set; }
        public string Side_1_BC03 { get; set; }
        public string Side_1_BC04 { get; set; }
        public string Side_1_BC05 { get; set; }
        public string Side_1_BC06 { get; set; }
        public string Side_1_BC07 { get; set; }
        public string Side_1_BC08 { get; set; }
        public string Side_1_BC09 { get; set; }
        public string Side_1_BC10 { get; set; }
        public string Side_1_BC11 { get; set; }
        public string Side_1_BC12 { get; set; }
        public string Side_2_BC01 { get; set; }
        public string Side_2_BC02 { get; set; }
        public string Side_2_BC03 { get; set; }
        public string Side_2_BC04 { get; set; }
        public string Side_2_BC05 { get; set; }
        public string Side_2_BC06 { get; set; }
        public string Side_2_BC07 { get; set; }
        public string Side_2_BC08 { get; set; }
        public string Side_2_BC09 { get; set; }
        public string Side_2_BC10 { get; set; }
        public string Side_2_BC11 { get; set; }
        public string Side_2_BC12 { get; set; }
    }
}

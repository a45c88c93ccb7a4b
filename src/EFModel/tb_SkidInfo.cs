/*
 * Describes one skid: its number, left and right barcodes, layer, colour and creation time, and
 * twelve barcode slots on each of two sides, all stored as strings.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_SkidInfo
    {
        public string ID { get; set; }
        public string SkidNo { get; set; }
        public string BarcodeLeft { get; set; }
        public string BarcodeRight { get; set; }
        public string Layer { get; set; }
        public string ColorInfo { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        /// <summary>
        /// Slot names follow the pattern Side_{side}_BC{two-digit slot}, so side 2, slot 7 is
        /// Side_2_BC07. There is no array or indexer, so reading a slot by number means building
        /// this name or using a switch.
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

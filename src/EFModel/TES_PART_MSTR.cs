/*
 * Holds one part master row: PartCode with its two descriptions, unit, product line, type, status,
 * grade and inventory code, plus import bookkeeping, all stored as strings.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class TES_PART_MSTR
    {
        public string GUID { get; set; }
        public string PartCode { get; set; }
        public string Desc1 { get; set; }
        public string Desc2 { get; set; }
        public string Um { get; set; }
        public string ProdLine { get; set; }
        /// <summary>
        /// AddDate is text while CreatTime is a nullable DateTime, so the two dates need different
        /// handling when they are compared or sorted.
        /// </summary>
        public string AddDate { get; set; }
        public string PartType { get; set; }
        public string Status { get; set; }
        public string Qgrade { get; set; }
        public string InventoryCode { get; set; }
        public string UID { get; set; }
        public string Remark { get; set; }
        public string TaskID { get; set; }
        public string CommandType { get; set; }
        public string Domain { get; set; }
        public string Site { get; set; }
        public Nullable<System.DateTime> CreatTime { get; set; }
    }
}

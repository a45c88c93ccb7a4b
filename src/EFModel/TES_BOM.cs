/*
 * Holds one bill-of-material row: a ParentPart and ComponentPart pair with quantity, effectivity,
 * scrap, sequence and option data, plus import bookkeeping columns. Nearly every column is a
 * string, so a numeric or date meaning, such as in QuantityPer or StartEffective, must be parsed
 * by whoever reads it.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class TES_BOM
    {
        public string ParentPart { get; set; }
        public string ComponentPart { get; set; }
        public string Reference { get; set; }
        public string StartEffective { get; set; }
        public string QuantityPer { get; set; }
        public string StructureType { get; set; }
        public string EndEffective { get; set; }
        /// <summary>
        /// Remarks and the Remark column further down are separate columns; writing one leaves the
        /// other unchanged.
        /// </summary>
        public string Remarks { get; set; }
        public string Scrap { get; set; }
        public string LeadTimeOffset { get; set; }
        public string Operation { get; set; }
        public string SequenceNumber { get; set; }
        public string FporecastPercent { get; set; }
        public string OptionGroup { get; set; }
        public string Process { get; set; }
        public string GUID { get; set; }
        public string UID { get; set; }
        public string CreateUser { get; set; }
        public string CreateTime { get; set; }
        public string Remark { get; set; }
        public string TaskID { get; set; }
        public string CommandType { get; set; }
        public string DataID { get; set; }
        public string Domain { get; set; }
        public string Site { get; set; }
        /// <summary>
        /// InsertTime and Flag are the only typed columns, and both are nullable.
        /// </summary>
        public Nullable<System.DateTime> InsertTime { get; set; }
        public Nullable<int> Flag { get; set; }
    }
}

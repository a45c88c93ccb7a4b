/*
 * Describes one paint by code, name and model, with a unit code and a car-model code.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_PaintInfo
    {
        public int ID { get; set; }
        public string PaintCode { get; set; }
        public string PaintName { get; set; }
        public string PaintModel { get; set; }
        public string UnitCode { get; set; }
        public string CarModelCode { get; set; }
        /// <summary>
        /// IsUsing and CreateTime are not nullable, so a new object holds 0 and DateTime.MinValue
        /// until they are set.
        /// </summary>
        public int IsUsing { get; set; }
        public System.DateTime CreateTime { get; set; }
    }
}

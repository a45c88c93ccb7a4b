/*
 * Pairs a station with a cylinder through string IDs and carries two optional times, Time1 and
 * Time2.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_StationAndCylinder
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string CylinderID { get; set; }
        public Nullable<System.DateTime> Time1 { get; set; }
        public Nullable<System.DateTime> Time2 { get; set; }
    }
}

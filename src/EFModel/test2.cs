namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class test2
    {
        /// <summary>
        /// Counts production for a plan, station, production date and class, with ProductDate kept
        /// as text and ProductCount nullable.
        /// </summary>
        public int ID { get; set; }
        public string PlanID { get; set; }
        public string StationID { get; set; }
        public string ProductDate { get; set; }
        public string ClassName { get; set; }
        public Nullable<int> ProductCount { get; set; }
    }
}

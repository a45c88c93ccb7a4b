/*
 * Partial class holding, under a string ID, a Nullable decimal RealCycle and the Nullable doubles
 * Waste_Weight and JK_Weight.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Product_Injection_w
    {
        public string ID { get; set; }
        public Nullable<decimal> RealCycle { get; set; }
        public Nullable<double> Waste_Weight { get; set; }
        public Nullable<double> JK_Weight { get; set; }
    }
}

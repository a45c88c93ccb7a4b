/*
 * Receives each row returned by MESEntities.user_department_sel: a nullable long ID and a Text
 * value.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class user_department_sel_Result
    {
        public Nullable<long> ID { get; set; }
        public string Text { get; set; }
    }
}

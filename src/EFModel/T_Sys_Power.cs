/*
 * Defines a permission with its code, name and OpName/OpTime audit columns, and holds the role
 * links that refer to it.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class T_Sys_Power
    {
        /// <summary>
        /// The link collection starts empty, so a new power can take links without a null check,
        /// and adding the same link instance twice is ignored.
        /// </summary>
        public T_Sys_Power()
        {
            this.T_Sys_RoleLinkPower = new HashSet<T_Sys_RoleLinkPower>();
        }
    
        public System.Guid PowerID { get; set; }
        public string PowerCode { get; set; }
        public string PowerName { get; set; }
        public string OpName { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
    
        public virtual ICollection<T_Sys_RoleLinkPower> T_Sys_RoleLinkPower { get; set; }
    }
}

/*
 * Links one role to one power through their Guids, with audit columns. The T_Sys_Power property
 * gives the linked power object directly.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_RoleLinkPower
    {
        public System.Guid RoleID { get; set; }
        public System.Guid PowerID { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
        public string OpName { get; set; }
    
        public virtual T_Sys_Power T_Sys_Power { get; set; }
    }
}

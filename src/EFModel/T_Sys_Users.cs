/*
 * Holds one user account: login name, password, enabled value, real name, sex and phone number,
 * the last login time and IP, the department and audit columns. Every date here is nullable.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_Users
    {
        public System.Guid UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string IsEnabled { get; set; }
        public string RealName { get; set; }
        public string Sex { get; set; }
        public string Tel { get; set; }
        public Nullable<System.DateTime> LastLoginTime { get; set; }
        public string LastLoginIP { get; set; }
        /// <summary>
        /// DepartmentID and the Department text are separate columns; changing one does not update
        /// the other.
        /// </summary>
        public Nullable<System.Guid> DepartmentID { get; set; }
        public string OpName { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
        public string Department { get; set; }
    }
}

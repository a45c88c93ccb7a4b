/*
 * Maps the database to a DbContext. The model and the connection both come from the MESEntities
 * connection-string entry. Each DbSet property exposes one table class from this namespace for
 * LINQ queries and change tracking, and two methods run mapped database functions by name and turn
 * their rows into result objects. A caller creates a context, then queries or edits through the
 * sets and saves the changes; the two function wrappers skip the sets and go straight to the
 * underlying ObjectContext.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    
    public partial class MESEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework read the connection string called MESEntities
        /// from the application configuration, and fail if that entry is missing, instead of
        /// building a connection by convention. That entry also supplies the model metadata that
        /// the sets and the function imports depend on.
        /// </summary>
        public MESEntities()
            : base("name=MESEntities")
        {
        }
    
        /// <summary>
        /// Throwing here blocks Code First. This method runs only when the context is built without
        /// model metadata, for example when the configured connection string is a plain database
        /// string, so that mistake shows up as an exception on first use rather than as a model
        /// inferred from the classes.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// DbContext finds these public DbSet properties and assigns them when the context is
        /// constructed, so they are never null on a new context. Being virtual, they can be
        /// overridden by a derived or mock context.
        /// </summary>
        public virtual DbSet<tb_BeiFang_BodyNoRelation> tb_BeiFang_BodyNoRelation { get; set; }
        public virtual DbSet<tb_Boxs> tb_Boxs { get; set; }
        public virtual DbSet<tb_BoxsDetail> tb_BoxsDetail { get; set; }
        public virtual DbSet<tb_BoxsDetailLog> tb_BoxsDetailLog { get; set; }
        public virtual DbSet<tb_BoxsLog> tb_BoxsLog { get; set; }
        public virtual DbSet<tb_BoxsSendBoom> tb_BoxsSendBoom { get; set; }
        public virtual DbSet<tb_CheYi_WarnSetting> tb_CheYi_WarnSetting { get; set; }
        public virtual DbSet<tb_Config> tb_Config { get; set; }
        public virtual DbSet<tb_Log> tb_Log { get; set; }
        public virtual DbSet<tb_MiddlePartRelevance> tb_MiddlePartRelevance { get; set; }
        public virtual DbSet<tb_Online> tb_Online { get; set; }
        public virtual DbSet<tb_OutStock_New> tb_OutStock_New { get; set; }
        public virtual DbSet<tb_OutStock_SendBoom_New> tb_OutStock_SendBoom_New { get; set; }
        public virtual DbSet<tb_PackFinish> tb_PackFinish { get; set; }
        public virtual DbSet<tb_PackFinishDetail> tb_PackFinishDetail { get; set; }
        public virtual DbSet<tb_PackFinishDetailLog> tb_PackFinishDetailLog { get; set; }
        public virtual DbSet<tb_PackFinishLog> tb_PackFinishLog { get; set; }
        public virtual DbSet<tb_PLC_ChildStockNo_Relevance> tb_PLC_ChildStockNo_Relevance { get; set; }
        public virtual DbSet<tb_Report_FiveScreen> tb_Report_FiveScreen { get; set; }
        public virtual DbSet<tb_Report_FiveScreenConfig> tb_Report_FiveScreenConfig { get; set; }
        public virtual DbSet<tb_Report_FiveScreenLast> tb_Report_FiveScreenLast { get; set; }
        public virtual DbSet<tb_Report_FiveScreenStandard> tb_Report_FiveScreenStandard { get; set; }
        public virtual DbSet<tb_Report_FiveScreen_20191011> tb_Report_FiveScreen_20191011 { get; set; }
        public virtual DbSet<tb_Report_FiveScreen_20191014> tb_Report_FiveScreen_20191014 { get; set; }
        public virtual DbSet<tb_ScanAnalysis> tb_ScanAnalysis { get; set; }
        public virtual DbSet<tb_ScanRecord_Laser> tb_ScanRecord_Laser { get; set; }
        public virtual DbSet<tb_SkidInfo> tb_SkidInfo { get; set; }
        public virtual DbSet<tb_SkidInfo_20200904> tb_SkidInfo_20200904 { get; set; }
        public virtual DbSet<tb_SpcialNotFacStockNo> tb_SpcialNotFacStockNo { get; set; }
        public virtual DbSet<tb_SpcialStockNo> tb_SpcialStockNo { get; set; }
        public virtual DbSet<tb_Station> tb_Station { get; set; }
        public virtual DbSet<tb_StationAndCylinder> tb_StationAndCylinder { get; set; }
        public virtual DbSet<tb_StockIn> tb_StockIn { get; set; }
        public virtual DbSet<tb_StockInColor> tb_StockInColor { get; set; }
        public virtual DbSet<tb_StockIn_20200511> tb_StockIn_20200511 { get; set; }
        public virtual DbSet<tb_StockIn_20210322> tb_StockIn_20210322 { get; set; }
        public virtual DbSet<tb_StockIn_beif> tb_StockIn_beif { get; set; }
        public virtual DbSet<tb_test> tb_test { get; set; }
        public virtual DbSet<tb_ToVisual_WheelBrow_243> tb_ToVisual_WheelBrow_243 { get; set; }
        public virtual DbSet<tb_ToVisual_WheelBrow_247> tb_ToVisual_WheelBrow_247 { get; set; }
        public virtual DbSet<test1> test1 { get; set; }
        public virtual DbSet<test2> test2 { get; set; }
        public virtual DbSet<TES_BOM> TES_BOM { get; set; }
        public virtual DbSet<TES_PART_MSTR> TES_PART_MSTR { get; set; }
        public virtual DbSet<T_PaintInfo> T_PaintInfo { get; set; }
        public virtual DbSet<T_Sys_Buttons> T_Sys_Buttons { get; set; }
        public virtual DbSet<T_Sys_NavMenu> T_Sys_NavMenu { get; set; }
        public virtual DbSet<T_Sys_Power> T_Sys_Power { get; set; }
        public virtual DbSet<T_Sys_Role> T_Sys_Role { get; set; }
        public virtual DbSet<T_Sys_RoleLinkPower> T_Sys_RoleLinkPower { get; set; }
        public virtual DbSet<T_Sys_UserRole> T_Sys_UserRole { get; set; }
        public virtual DbSet<T_Sys_Users> T_Sys_Users { get; set; }
        public virtual DbSet<T_Sys_Users_NavMenu> T_Sys_Users_NavMenu { get; set; }
    
        public virtual ObjectResult<user_department_sel_Result> user_department_sel(Nullable<System.Guid> paramUserId)
        {
            // A null Guid still produces a parameter, typed as Guid but with no value, so the
            // function is called with a null argument rather than with the parameter left out.
            var paramUserIdParameter = paramUserId.HasValue ?
                new ObjectParameter("paramUserId", paramUserId) :
                new ObjectParameter("paramUserId", typeof(System.Guid));
    
            // ExecuteFunction belongs to the ObjectContext, which is reached through
            // IObjectContextAdapter. The name must match a function import in the model and the
            // result type must fit the returned rows, or the call fails. The ObjectResult it
            // returns can be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<user_department_sel_Result>("user_department_sel", paramUserIdParameter);
        }
    
        public virtual ObjectResult<user_menu_sel_Result> user_menu_sel(Nullable<System.Guid> paramUserId, Nullable<System.Guid> paramMenuId)
        {
            var paramUserIdParameter = paramUserId.HasValue ?
                new ObjectParameter("paramUserId", paramUserId) :
                new ObjectParameter("paramUserId", typeof(System.Guid));
    
            var paramMenuIdParameter = paramMenuId.HasValue ?
                new ObjectParameter("paramMenuId", paramMenuId) :
                new ObjectParameter("paramMenuId", typeof(System.Guid));
    
            // Both parameters are matched by name, so their names must match the parameter names
            // of the import. As above, a null id for either one is sent as a typed null.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<user_menu_sel_Result>("user_menu_sel", paramUserIdParameter, paramMenuIdParameter);
        }
    }
}

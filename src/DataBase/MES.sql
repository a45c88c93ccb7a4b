-- MESClassLibrary's database: the tables, function and procedures its SQL and EF6 models use.
-- T-SQL for Microsoft SQL Server; batches are split by GO.

CREATE TABLE dbo.tb_ProductType (
    ProductTypeID nvarchar(50) NOT NULL PRIMARY KEY,
    ProductTypeNo nvarchar(50) NULL,
    ProductTypeName nvarchar(100) NULL,
    Des nvarchar(500) NULL
)
GO
CREATE TABLE dbo.tb_Product (
    ProductID nvarchar(50) NOT NULL PRIMARY KEY,
    ProductTypeID nvarchar(50) NULL,
    ProjectID nvarchar(50) NULL,
    StockNo nvarchar(50) NULL,
    PartName nvarchar(100) NULL,
    ProductName nvarchar(100) NULL,
    ColorName nvarchar(100) NULL,
    PartNo nvarchar(50) NULL,
    Rows int NULL,
    Cols int NULL,
    Layers int NULL,
    PicturePath nvarchar(500) NULL,
    Des nvarchar(500) NULL,
    isImport int NULL,
    DeviceNo nvarchar(50) NULL,
    IsHigh int NULL,
    OrderNo int NULL,
    PackQty int NULL
)
GO
CREATE TABLE dbo.tb_Station (
    StationID nvarchar(50) NOT NULL PRIMARY KEY,
    LineID nvarchar(50) NULL,
    StationNo nvarchar(50) NULL,
    Des nvarchar(500) NULL
)
GO
CREATE TABLE dbo.tb_Plastic (
    StockNo nvarchar(50) NOT NULL PRIMARY KEY,
    CycleTime int NULL,
    StationID nvarchar(50) NULL,
    IsBackup int NULL,
    Weight int NULL,
    OpenDebugTime int NULL
)
GO
CREATE TABLE dbo.tb_Bom (
    BomID nvarchar(50) NOT NULL PRIMARY KEY,
    PartNo1 nvarchar(50) NULL,
    PartNo2 nvarchar(50) NULL
)
GO
CREATE TABLE dbo.tb_BarCode (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    StationID nvarchar(50) NULL,
    OneBarCode nvarchar(100) NULL,
    BarCode nvarchar(100) NULL,
    StockNo nvarchar(50) NULL,
    PrintType int NULL,
    CreateTime datetime NULL,
    PrintTime datetime NULL,
    IsDel int NULL DEFAULT (0),
    IsImport nvarchar(50) NULL,
    StationID2 nvarchar(50) NULL,
    PlanID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.tb_InjectPlanReport (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    InjectionPlanID nvarchar(50) NULL,
    ProductName nvarchar(100) NULL,
    MaterialName nvarchar(100) NULL,
    Drum nvarchar(100) NULL,
    BatchNo nvarchar(100) NULL,
    Time1 datetime NULL
)
GO
CREATE TABLE dbo.LogErr (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    ErrContent nvarchar(max) NULL,
    ErrTime datetime NULL DEFAULT (getdate()),
    ErrSource nvarchar(200) NULL
)
GO
CREATE TABLE dbo.LogSys (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    SysContent nvarchar(max) NULL,
    CreateTime datetime NULL DEFAULT (getdate()),
    SysSource nvarchar(200) NULL
)
GO
CREATE TABLE dbo.tb_Plan_247 (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(50) NULL,
    Item int NULL,
    PartNo nvarchar(50) NULL,
    OrderCount int NULL,
    LyCount int NULL,
    CompleteCount int NULL,
    RepairCount int NULL,
    ScrapCount1 int NULL,
    ScrapCount2 int NULL,
    Des nvarchar(500) NULL,
    CreateTime datetime NULL,
    IsFinish int NULL
)
GO
CREATE TABLE dbo.tb_Mistake_247 (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    PartNo1 nvarchar(50) NULL,
    PartName1 nvarchar(100) NULL,
    PartNo2 nvarchar(50) NULL,
    PartName2 nvarchar(100) NULL,
    PackCount int NULL,
    DeviceNo nvarchar(50) NULL
)
GO
CREATE TABLE dbo.tb_PunchAddress (
    ID int NOT NULL PRIMARY KEY,
    DeviceNo nvarchar(50) NULL,
    Address nvarchar(100) NULL,
    Des nvarchar(500) NULL,
    RW int NULL
)
GO
CREATE TABLE dbo.tb_PunchAndStation (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    StationID nvarchar(50) NULL,
    ProductID1 nvarchar(50) NULL,
    ProductID2 nvarchar(50) NULL,
    ProductID3 nvarchar(50) NULL,
    ProductID4 nvarchar(50) NULL,
    ProductID5 nvarchar(50) NULL,
    CreateTine datetime NULL
)
GO
CREATE TABLE dbo.tb_PunchDevice (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    DeviceNo nvarchar(50) NULL,
    DeviceName nvarchar(100) NULL,
    Poject nvarchar(100) NULL
)
GO
CREATE TABLE dbo.tb_PunchPlan (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    DeviceNo nvarchar(50) NULL,
    ProductID nvarchar(50) NULL,
    PlanCount int NULL,
    CompleteCount int NULL DEFAULT (0),
    BadCount int NULL DEFAULT (0),
    IsFinish int NULL DEFAULT (0),
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE dbo.tb_PunchRecord (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    BarCode nvarchar(100) NULL,
    ScanTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE dbo.tb_PunchValueRecord (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    DeviceNo nvarchar(50) NULL,
    Address nvarchar(100) NULL,
    ItemValue nvarchar(100) NULL,
    CreateTime datetime NULL DEFAULT (getdate())
)
GO
CREATE TABLE dbo.tb_StockIn (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    barcode nvarchar(100) NULL,
    pass nvarchar(10) NULL,
    createTime datetime NULL,
    paintCode nvarchar(50) NULL,
    ZcCode nvarchar(50) NULL
)
GO
CREATE TABLE dbo.tb_InspectResult (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    barcode nvarchar(100) NULL,
    side nvarchar(50) NULL,
    position nvarchar(50) NULL,
    stationNo nvarchar(50) NULL,
    workClass nvarchar(50) NULL,
    inspectResult nvarchar(50) NULL,
    damnPosition nvarchar(100) NULL,
    defectID nvarchar(50) NULL,
    reason nvarchar(200) NULL,
    productInfo nvarchar(200) NULL,
    productOption nvarchar(200) NULL,
    createTime datetime NULL,
    InspectTimes nvarchar(50) NULL,
    remark1 nvarchar(200) NULL,
    remark2 nvarchar(200) NULL,
    remark3 nvarchar(200) NULL
)
GO
CREATE TABLE dbo.tb_CommonlyInspection (
    ID nvarchar(50) NOT NULL PRIMARY KEY,
    VersionID nvarchar(50) NULL,
    InspectionContentID nvarchar(50) NULL,
    CreateTime datetime NOT NULL,
    CreateUserID nvarchar(50) NULL,
    UpdateTime datetime NULL,
    UpdateUserID nvarchar(50) NULL,
    IsUseing int NOT NULL,
    DisableTime datetime NULL,
    DisableUserID nvarchar(50) NULL
)
GO
CREATE TABLE dbo.T_Sys_Users (
    UserID uniqueidentifier NOT NULL PRIMARY KEY,
    UserName nvarchar(50) NULL,
    Password nvarchar(100) NULL,
    IsEnabled nvarchar(10) NULL,
    RealName nvarchar(50) NULL,
    Sex nvarchar(10) NULL,
    Tel nvarchar(50) NULL,
    LastLoginTime datetime NULL,
    LastLoginIP nvarchar(50) NULL,
    DepartmentID uniqueidentifier NULL,
    OpName nvarchar(50) NULL,
    OpTime datetime NULL,
    Department nvarchar(100) NULL
)
GO
CREATE TABLE dbo.T_Sys_NavMenu (
    MenuID uniqueidentifier NOT NULL PRIMARY KEY,
    MenuName nvarchar(100) NULL,
    URLStr nvarchar(500) NULL,
    ItemPic nvarchar(200) NULL,
    PowerID uniqueidentifier NULL,
    ParentMenuID uniqueidentifier NULL,
    IsEnabled nvarchar(10) NULL,
    OrderNum nvarchar(10) NULL
)
GO
CREATE TABLE dbo.T_Sys_Users_NavMenu (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserID uniqueidentifier NULL,
    MenuID uniqueidentifier NULL
)
GO

-- The position of the @n-th occurrence of @find in @str, or 0 when there is none.
CREATE FUNCTION dbo.fn_find(@find nvarchar(100), @str nvarchar(4000), @n int)
RETURNS int
AS
BEGIN
    DECLARE @pos int, @i int
    SET @pos = 0
    SET @i = 0
    WHILE @i < @n
    BEGIN
        SET @pos = CHARINDEX(@find, @str, @pos + 1)
        IF @pos = 0
            RETURN 0
        SET @i = @i + 1
    END
    RETURN @pos
END
GO

-- The enabled menus under @paramMenuId that are linked to the user, in OrderNum order.
CREATE PROCEDURE dbo.user_menu_sel
    @paramUserId uniqueidentifier,
    @paramMenuId uniqueidentifier
AS
SELECT m.MenuID, m.MenuName
FROM dbo.T_Sys_NavMenu AS m
    INNER JOIN dbo.T_Sys_Users_NavMenu AS um ON um.MenuID = m.MenuID
WHERE um.UserID = @paramUserId AND m.ParentMenuID = @paramMenuId AND m.IsEnabled = '1'
ORDER BY m.OrderNum
GO

-- The user's department.
CREATE PROCEDURE dbo.user_department_sel
    @paramUserId uniqueidentifier
AS
SELECT ROW_NUMBER() OVER (ORDER BY u.Department) AS ID, u.Department AS Text
FROM dbo.T_Sys_Users AS u
WHERE u.UserID = @paramUserId
GO

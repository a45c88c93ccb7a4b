/*
 * Counts passed stock-in records (tb_StockIn rows with pass=1) in fixed shift windows, a day
 * window from 07:30 to 19:30 and a night window from 19:30 to 07:30, and reports them by the
 * newest inspection text of each barcode. The six shift queries follow the same path. A cursor
 * copies each matching barcode and time into a session temp table, together with the latest
 * productInfo from tb_InspectResult. A final SELECT then either counts rows whose productInfo
 * contains 保 or 槛, or groups them into totals per color and type. Methods that depend on the time
 * of day compare DateTime.Now with 07:30 and 19:30 to pick a window, and the SQL builds the window
 * bounds from the server's GETDATE(). All methods keep no shared state, run through SqlHelper, and
 * on any exception log through LogErrBLL and return null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.DAL.painting
{
    /// <summary>
    /// The class has no fields, so calls are independent of each other. Each shift batch drops any
    /// leftover temp table of the same name before creating its own, so the CREATE TABLE does not
    /// fail when the session still holds one.
    /// </summary>
    public class StockInDAL
    {
        #region 查询 入库率
        /// <summary>
        /// Returns one row for today's day shift. Column c1 is the number of stock-ins whose latest
        /// productInfo contains 保, and c2 is the number containing 槛. The final SELECT is an
        /// aggregate with no GROUP BY, so it yields exactly one row even for an empty window, for
        /// example c1 = 0 and c2 = 0. A barcode with no inspection row keeps productInfo NULL and
        /// is counted in neither column, and a productInfo containing both characters is counted in
        /// both.
        /// </summary>
        public DataTable SearchInfoA()
        {
            // The batch resets @productInfo to NULL before each lookup. A SELECT that assigns a
            // variable and matches no row leaves the old value in place, so without the reset a
            // barcode with no tb_InspectResult row would take over the previous barcode's
            // productInfo. TOP 1 with ORDER BY createTime DESC picks the newest inspection when a
            // barcode was inspected more than once.
            try
            {
 
                // Current day shift only. The window runs from 07:30:00.003, the first datetime
                // value after 07:30:00, to 19:30:00 today. BETWEEN includes both ends, so the night
                // shift starts at 19:30:00.003 to keep a row at exactly 19:30:00 from being counted
                // twice, and a row stamped within the second after either edge still has a shift.
                // CONVERT style 120 gives 'yyyy-mm-dd hh:mi:ss', and SUBSTRING 1..10 keeps only the
                // date, for example '2020-05-10', before the time of day is appended.
                string str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime dateTime

                        IF OBJECT_ID('TEMPDB..#a') IS NOT NULL
						DROP TABLE #a
                        create table #a (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 07:30:00.003')  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #a(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)        
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

SELECT COUNT(*) AS c1 ,
                        (SELECT COUNT(*)  FROM #a WHERE productInfo LIKE '%槛%' )  c2 
                            FROM #a WHERE  productInfo LIKE '%保%'";
                ;
                // The DECLAREs, the variable-assigning SELECT and the INSERTs return no result
                // set. The final count query is therefore the first and only table in the DataSet,
                // which is why Tables[0] is read.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str).Tables[0];
            }
            catch (Exception err)
            {
                // Any exception, whether a SQL error or a connection failure, is written to the
                // error log with the method's reflection info. The method returns null instead of
                // rethrowing, so callers must test for null before reading the table.
                LogErrBLL.AddInfo(err.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Returns the same single c1/c2 row as SearchInfoA, but for the night shift in progress,
        /// using temp table #c. The night shift crosses midnight, so the window depends on the
        /// clock. After 19:30 it is today's 19:30:00.003 to 23:59:59. Before 07:30 it runs from
        /// yesterday evening to 07:30:00 this morning.
        /// </summary>
        public DataTable SearchInfoB()
        {
            try
            {
                string str = "";
                // The branch is chosen from the application's clock, while the window inside the
                // SQL comes from the server's GETDATE(). The branch and the window line up only
                // when both clocks agree on the date and hour. Each bound is today's
                // ToShortDateString plus a fixed time, parsed back with DateTime.Parse under the
                // current culture.
                if (DateTime.Now > DateTime.Parse(DateTime.Now.ToShortDateString() + " 19:30:00") && DateTime.Now < DateTime.Parse(DateTime.Now.ToShortDateString() + " 23:59:59"))
                {
                    // Evening case. At 21:00 on the 10th, this counts rows stamped from
                    // 19:30:00.003 through 23:59:59 on the 10th.
                    str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime dateTime

                        IF OBJECT_ID('TEMPDB..#c') IS NOT NULL
						DROP TABLE #c
                        create table #c (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00.003')  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 23:59:59') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #c(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)
                                --PRINT '用户ID：'+@productInfo          
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

                        SELECT COUNT(*) AS c1 ,
                        (SELECT COUNT(*)  FROM #c WHERE productInfo LIKE '%槛%' )  c2 
                            FROM #c WHERE  productInfo LIKE '%保%'";
                    ;

                }
                // Between midnight and 07:30 the night shift started the day before, so the lower
                // bound goes back one day with DATEADD. For example, at 03:00 on the 10th this
                // counts rows from 19:30:00.003 on the 9th through 07:30:00 on the 10th.
                if (DateTime.Now > DateTime.Parse(DateTime.Now.ToShortDateString() + " 00:00:00") && DateTime.Now < DateTime.Parse(DateTime.Now.ToShortDateString() + " 07:30:00"))
                {

                    // Apart from this window and the temp table name, the batch is the same as
                    // SearchInfoA's. It returns the same one-row c1/c2 shape.
                    str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime dateTime

                        IF OBJECT_ID('TEMPDB..#c') IS NOT NULL
						DROP TABLE #c
                        create table #c (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN DATEADD(day,-1, CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00.003'))  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 07:30:00') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #c(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)
                                --PRINT '用户ID：'+@productInfo          
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

                        SELECT COUNT(*) AS c1 ,
                        (SELECT COUNT(*)  FROM #c WHERE productInfo LIKE '%槛%' )  c2 
                            FROM #c WHERE  productInfo LIKE '%保%'";
                    ;
                }
                // str holds the query from whichever branch matched. The two tested ranges,
                // (19:30, 23:59:59) and (00:00, 07:30), do not overlap, so at most one branch
                // assigns it.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str).Tables[0];
            }
            catch (Exception err)
            {
                // The error is logged with this method's reflection info and null is returned, as
                // in SearchInfoA.
                LogErrBLL.AddInfo(err.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Counts the day shift before the current night shift. In the evening that is today's
        /// 07:30:00.003–19:30:00. After midnight it is the same window on the previous day.
        /// </summary>
        public DataTable SearchInfoAByB()
        {
            try
            {
                string str = "";
                // This upper test uses <=, unlike the one in SearchInfoB, so a time of exactly
                // 23:59:59 still takes the evening branch.
                if (DateTime.Now > DateTime.Parse(DateTime.Now.ToShortDateString() + " 19:30:00") && DateTime.Now <= DateTime.Parse(DateTime.Now.ToShortDateString() + " 23:59:59"))
                {
                    // Evening case, using temp table #d and today's day window. At 22:00 on the
                    // 10th it counts rows from 07:30:00.003 through 19:30:00 on the 10th, which is
                    // the SearchInfoA query under another table name.
                    str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime dateTime

                        IF OBJECT_ID('TEMPDB..#d') IS NOT NULL
						DROP TABLE #d
                        create table #d (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 07:30:00.003')  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #d(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)
                                --PRINT '用户ID：'+@productInfo          
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

                        SELECT COUNT(*) AS c1 ,
                        (SELECT COUNT(*)  FROM #d WHERE productInfo LIKE '%槛%' )  c2 
                            FROM #d WHERE  productInfo LIKE '%保%'";
                    ;

                }
                // After midnight the day shift before the running night belongs to yesterday's
                // date.
                if (DateTime.Now > DateTime.Parse(DateTime.Now.ToShortDateString() + " 00:00:00") && DateTime.Now < DateTime.Parse(DateTime.Now.ToShortDateString() + " 07:30:00"))
                {

                    // Both bounds move back one day with DATEADD. At 03:00 on the 11th, the window
                    // is 07:30:00.003 to 19:30:00 on the 10th.
                    str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime dateTime

                        IF OBJECT_ID('TEMPDB..#d') IS NOT NULL
						DROP TABLE #d
                        create table #d (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN DATEADD(day,-1, CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 07:30:00.003'))  AND DATEADD(day,-1,CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00')) AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #d(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)
                                --PRINT '用户ID：'+@productInfo          
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

                        SELECT COUNT(*) AS c1 ,
                        (SELECT COUNT(*)  FROM #d WHERE productInfo LIKE '%槛%' )  c2 
                            FROM #d WHERE  productInfo LIKE '%保%'";
                    ;
                }
                // Tables[0] is again the single c1/c2 row from the final SELECT.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str).Tables[0];
            }
            catch (Exception err)
            {
                // The error is logged with this method's reflection info and null is returned to
                // the caller.
                LogErrBLL.AddInfo(err.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Counts the night shift that ended this morning, whatever the current time is. The window
        /// runs from 19:30:00 yesterday to 07:29:59 today. These bounds are earlier than the ones
        /// used in SearchInfoB: it ends one second earlier and takes in 19:30:00 itself.
        /// </summary>
        public DataTable SearchInfoBByA()
        {
            try
            {
                string str = "";
                    // There is no branch on the clock. DATEADD moves only the 19:30:00 lower bound
                    // back a day, and the temp table is #b. At 10:00 on the 11th this counts from
                    // 19:30:00 on the 10th to 07:29:59 on the 11th. At 22:00 on the 11th it still
                    // reports that same finished night, not the one in progress.
                    str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime dateTime

                        IF OBJECT_ID('TEMPDB..#b') IS NOT NULL
						DROP TABLE #b
                        create table #b (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN DATEADD(day,-1, CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00'))  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 07:29:59') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #b(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)
                                --PRINT '用户ID：'+@productInfo          
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

                        SELECT COUNT(*) AS c1 ,
                        (SELECT COUNT(*)  FROM #b WHERE productInfo LIKE '%槛%' )  c2 
                            FROM #b WHERE  productInfo LIKE '%保%'";
                    ;

                // The result is the single c1/c2 row from the final SELECT over #b.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str).Tables[0];
            }
            catch (Exception err)
            {
                // The error is logged with this method's reflection info and null is returned.
                LogErrBLL.AddInfo(err.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
        #region 详细信息
        /// <summary>
        /// Returns group totals for today's day shift, in the same window as SearchInfoA, with the
        /// columns id, totle, ptype and color. The 槛 groups come first and the 保 groups after them,
        /// each block sorted by ptype. A shift with no matching stock-ins returns an empty table,
        /// not null.
        /// </summary>
        public DataTable SearchDetailA()
        {
            // Each productInfo matched by 槛 or 保 must contain a fullwidth comma '，'. If it has
            // none, CHARINDEX returns 0 and LEFT is asked for length -1, which SQL Server rejects
            // with an error, so the whole batch fails and the method ends in the catch block.
            try
            {

                // color is the text before the first '，'. For 'A，B', CHARINDEX gives 2 and
                // LEFT(productInfo, 1) gives 'A'. PType starts after the position p that
                // dbo.fn_find returns for the comma and 3, and SUBSTRING(productInfo, p+1,
                // LEN(productInfo)-p) runs to the end. For a 7-character value with p = 6, it
                // takes 1 character, the seventh.
                string str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime DATETIME,
						@totle INT ,
						@ptype NVARCHAR(100),
						@color NVARCHAR(100)
                        

                        IF OBJECT_ID('TEMPDB..#a') IS NOT NULL
						DROP TABLE #a
                        create table #a (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 07:30:00.003')  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #a(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)     
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

						IF OBJECT_ID('TEMPDB..#temp') IS NOT NULL
						DROP TABLE #temp
                        create table #temp (id INT IDENTITY(1,1)NOT NULL, totle INT,ptype nvarchar(100),color NVARCHAR(100))

						DECLARE a1 CURSOR FOR --定义游标
                            SELECT COUNT(0) totle,SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 )) AS PType,LEFT(productInfo,CHARINDEX('，',productInfo)-1)  AS color
							FROM #a WHERE productInfo LIKE '%槛%'
							GROUP BY LEFT(productInfo,CHARINDEX('，',productInfo)-1),SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
							ORDER BY SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
                        OPEN a1 --打开游标
                        FETCH NEXT FROM a1 INTO  @totle ,@ptype,@color  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        
		                        insert into #temp(totle,ptype,color) values(@totle,@ptype,@color)     
                                FETCH NEXT FROM a1 INTO @totle ,@ptype,@color
                            END
                        CLOSE a1 --关闭游标
                        DEALLOCATE a1 --释放游标


						DECLARE a2 CURSOR FOR --定义游标
                           SELECT COUNT(0) totle,SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 )) AS PType,LEFT(productInfo,CHARINDEX('，',productInfo)-1)  AS color
							FROM #a WHERE productInfo LIKE '%保%'
							GROUP BY LEFT(productInfo,CHARINDEX('，',productInfo)-1),SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
							ORDER BY SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
                        OPEN a2 --打开游标
                        FETCH NEXT FROM a2 INTO  @totle ,@ptype,@color  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        insert into #temp(totle,ptype,color) values(@totle,@ptype,@color)     
                                FETCH NEXT FROM a2 INTO @totle ,@ptype,@color
                            END
                        CLOSE a2 --关闭游标
                        DEALLOCATE a2 --释放游标

						SELECT * FROM #temp ORDER BY id  ";
                ;


                // The a1 and a2 cursors insert their grouped rows into #temp one at a time, in
                // fetch order. The IDENTITY id therefore records the 槛 block before the 保 block,
                // with the ptype order inside each block. The final ORDER BY id returns that
                // sequence as the only result set.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str).Tables[0];
            }
            catch (Exception err)
            {
                // The error is logged with this method's reflection info and null is returned.
                LogErrBLL.AddInfo(err.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Returns the same id/totle/ptype/color table as SearchDetailA, but for a night shift,
        /// reusing the temp table name #a. After 19:30 the window is tonight's 19:30:00.003 to
        /// 23:59:59. Before 07:30, and also during the day, it is yesterday 19:30:00.003 to today
        /// 07:30:00, the night most recently started or finished.
        /// </summary>
        public DataTable SearchDetailB()
        {
            try
            {
                string str = "";
                // Evening branch. At 20:00 on the 10th, it groups rows from 19:30:00.003 through
                // 23:59:59 on the 10th.
                if (DateTime.Now > DateTime.Parse(DateTime.Now.ToShortDateString() + " 19:30:00") && DateTime.Now < DateTime.Parse(DateTime.Now.ToShortDateString() + " 23:59:59"))
                {
                    str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime DATETIME,
						@totle INT ,
						@ptype NVARCHAR(100),
						@color NVARCHAR(100)
                        

                        IF OBJECT_ID('TEMPDB..#a') IS NOT NULL
						DROP TABLE #a
                        create table #a (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00.003')  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 23:59:59') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #a(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)     
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

						IF OBJECT_ID('TEMPDB..#temp') IS NOT NULL
						DROP TABLE #temp
                        create table #temp (id INT IDENTITY(1,1)NOT NULL, totle INT,ptype nvarchar(100),color NVARCHAR(100))

						DECLARE a1 CURSOR FOR --定义游标
                            SELECT COUNT(0) totle,SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 )) AS PType,LEFT(productInfo,CHARINDEX('，',productInfo)-1)  AS color
							FROM #a WHERE productInfo LIKE '%槛%'
							GROUP BY LEFT(productInfo,CHARINDEX('，',productInfo)-1),SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
							ORDER BY SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
                        OPEN a1 --打开游标
                        FETCH NEXT FROM a1 INTO  @totle ,@ptype,@color  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        
		                        insert into #temp(totle,ptype,color) values(@totle,@ptype,@color)     
                                FETCH NEXT FROM a1 INTO @totle ,@ptype,@color
                            END
                        CLOSE a1 --关闭游标
                        DEALLOCATE a1 --释放游标


						DECLARE a2 CURSOR FOR --定义游标
                           SELECT COUNT(0) totle,SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 )) AS PType,LEFT(productInfo,CHARINDEX('，',productInfo)-1)  AS color
							FROM #a WHERE productInfo LIKE '%保%'
							GROUP BY LEFT(productInfo,CHARINDEX('，',productInfo)-1),SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
							ORDER BY SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
                        OPEN a2 --打开游标
                        FETCH NEXT FROM a2 INTO  @totle ,@ptype,@color  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        insert into #temp(totle,ptype,color) values(@totle,@ptype,@color)     
                                FETCH NEXT FROM a2 INTO @totle ,@ptype,@color
                            END
                        CLOSE a2 --关闭游标
                        DEALLOCATE a2 --释放游标

						SELECT * FROM #temp ORDER BY id  ";
                ;

                }
                // Before 07:30, the night that began yesterday evening is still running. At 02:00
                // on the 11th, the window is 19:30:00.003 on the 10th to 07:30:00 on the 11th.
                if (DateTime.Now > DateTime.Parse(DateTime.Now.ToShortDateString() + " 00:00:00") && DateTime.Now < DateTime.Parse(DateTime.Now.ToShortDateString() + " 07:30:00"))
                {

                    str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime DATETIME,
						@totle INT ,
						@ptype NVARCHAR(100),
						@color NVARCHAR(100)
                        

                        IF OBJECT_ID('TEMPDB..#a') IS NOT NULL
						DROP TABLE #a
                        create table #a (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE createTime BETWEEN DATEADD(day,-1, CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00.003'))  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 07:30:00') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #a(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)     
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

						IF OBJECT_ID('TEMPDB..#temp') IS NOT NULL
						DROP TABLE #temp
                        create table #temp (id INT IDENTITY(1,1)NOT NULL, totle INT,ptype nvarchar(100),color NVARCHAR(100))

						DECLARE a1 CURSOR FOR --定义游标
                            SELECT COUNT(0) totle,SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 )) AS PType,LEFT(productInfo,CHARINDEX('，',productInfo)-1)  AS color
							FROM #a WHERE productInfo LIKE '%槛%'
							GROUP BY LEFT(productInfo,CHARINDEX('，',productInfo)-1),SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
							ORDER BY SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
                        OPEN a1 --打开游标
                        FETCH NEXT FROM a1 INTO  @totle ,@ptype,@color  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        
		                        insert into #temp(totle,ptype,color) values(@totle,@ptype,@color)     
                                FETCH NEXT FROM a1 INTO @totle ,@ptype,@color
                            END
                        CLOSE a1 --关闭游标
                        DEALLOCATE a1 --释放游标


						DECLARE a2 CURSOR FOR --定义游标
                           SELECT COUNT(0) totle,SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 )) AS PType,LEFT(productInfo,CHARINDEX('，',productInfo)-1)  AS color
							FROM #a WHERE productInfo LIKE '%保%'
							GROUP BY LEFT(productInfo,CHARINDEX('，',productInfo)-1),SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
							ORDER BY SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
                        OPEN a2 --打开游标
                        FETCH NEXT FROM a2 INTO  @totle ,@ptype,@color  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        insert into #temp(totle,ptype,color) values(@totle,@ptype,@color)     
                                FETCH NEXT FROM a2 INTO @totle ,@ptype,@color
                            END
                        CLOSE a2 --关闭游标
                        DEALLOCATE a2 --释放游标

						SELECT * FROM #temp ORDER BY id ";
                ;
                }
                // From 07:30 to 19:30 the night just finished is the current night window, so this
                // branch uses yesterday 19:30:00.003 to today 07:30:00, the same as the
                // after-midnight branch.
                if (DateTime.Now > DateTime.Parse(DateTime.Now.ToShortDateString() + " 07:30:00") && DateTime.Now < DateTime.Parse(DateTime.Now.ToShortDateString() + " 19:30:00"))
                {

                    // This batch differs from the one above only in the bracketed [createTime] and
                    // in whitespace. The window and the grouping are the same, so the two branches
                    // return identical results.
                    str = @"DECLARE @barcode nvarchar(100),
                        @productInfo nvarchar(100),
                        @createTime DATETIME,
						@totle INT ,
						@ptype NVARCHAR(100),
						@color NVARCHAR(100)
                        

                        IF OBJECT_ID('TEMPDB..#a') IS NOT NULL
						DROP TABLE #a
                        create table #a (BarCode nvarchar(100),productInfo nvarchar(100),createTime dateTime)
                        --truncate table #c
                        DECLARE cursor_name CURSOR FOR --定义游标
                            SELECT  barcode,CreateTime FROM dbo.tb_StockIn WHERE [createTime] BETWEEN DATEADD(day,-1, CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 19:30:00.003'))  AND CONVERT(DATETIME,SUBSTRING(CONVERT(NVARCHAR(50),GETDATE(),120),1,10)+ ' 07:30:00') AND pass=1 
                            ORDER BY createTime DESC
                        OPEN cursor_name --打开游标
                        FETCH NEXT FROM cursor_name INTO  @barcode ,@createTime  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        SET @productInfo=NULL
		                        SELECT TOP 1 @productInfo=productInfo FROM dbo.tb_InspectResult WHERE barcode=@barcode ORDER BY createTime DESC
		                        
		                        insert into #a(BarCode,ProductInfo,CreateTime) values(@barcode,@productInfo,@createTime)     
                                FETCH NEXT FROM cursor_name INTO @barcode,@createTime
                            END
                        CLOSE cursor_name --关闭游标
                        DEALLOCATE cursor_name --释放游标

						IF OBJECT_ID('TEMPDB..#temp') IS NOT NULL
						DROP TABLE #temp
                        create table #temp (id INT IDENTITY(1,1)NOT NULL, totle INT,ptype nvarchar(100),color NVARCHAR(100))

						DECLARE a1 CURSOR FOR --定义游标
                            SELECT COUNT(0) totle,SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 )) AS PType,LEFT(productInfo,CHARINDEX('，',productInfo)-1)  AS color 
							FROM #a WHERE productInfo LIKE '%槛%'
							GROUP BY LEFT(productInfo,CHARINDEX('，',productInfo)-1),SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
							ORDER BY SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
                        OPEN a1 --打开游标
                        FETCH NEXT FROM a1 INTO  @totle ,@ptype,@color  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        
		                        insert into #temp(totle,ptype,color) values(@totle,@ptype,@color)     
                                FETCH NEXT FROM a1 INTO @totle ,@ptype,@color
                            END
                        CLOSE a1 --关闭游标
                        DEALLOCATE a1 --释放游标


						DECLARE a2 CURSOR FOR --定义游标
                            SELECT COUNT(0) totle,SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 )) AS PType,LEFT(productInfo,CHARINDEX('，',productInfo)-1)  AS color 
							FROM #a WHERE productInfo LIKE '%保%'
							GROUP BY LEFT(productInfo,CHARINDEX('，',productInfo)-1),SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
							ORDER BY SUBSTRING(productInfo, dbo.fn_find('，',productInfo,3 )+1,LEN(productInfo)-dbo.fn_find('，',productInfo,3 ))
                        OPEN a2 --打开游标
                        FETCH NEXT FROM a2 INTO  @totle ,@ptype,@color  --抓取下一行游标数据
                        WHILE @@FETCH_STATUS = 0
                            BEGIN
		                        insert into #temp(totle,ptype,color) values(@totle,@ptype,@color)     
                                FETCH NEXT FROM a2 INTO @totle ,@ptype,@color
                            END
                        CLOSE a2 --关闭游标
                        DEALLOCATE a2 --释放游标

						SELECT * FROM #temp ORDER BY id  
";

                }
                // Tables[0] is the final SELECT from #temp. The cursor loops and inserts before it
                // return no result sets.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str).Tables[0];
            }
            catch (Exception err)
            {
                // The error is logged with this method's reflection info and null is returned.
                LogErrBLL.AddInfo(err.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
        /// <summary>
        /// 搜索颜色列表
        /// </summary>
        public DataTable SearchColor(string barCode)
        {
            try
            {
                // Returns every column of every tb_StockIn row for the given barcode, with no pass
                // filter and no time window. A barcode stocked in more than once yields several
                // rows, and an unknown barcode yields an empty table.
                string str = "select * from dbo.tb_StockIn where barcode=@barcode";
                // The barcode is passed as a VarChar parameter instead of being concatenated into
                // the SQL text. No Size is set, so ADO.NET infers the length from the assigned
                // value.
                SqlParameter[] para = new SqlParameter[] { new SqlParameter("@barcode", SqlDbType.VarChar)};
                para[0].Value = barCode;
                // This uses the SqlHelper overload that takes parameters. The single SELECT gives
                // the DataSet its only table.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, para).Tables[0];
            }
            catch (Exception err)
            {
                // As in the other methods, the failure is logged with this method's reflection
                // info and null is returned.
                LogErrBLL.AddInfo(err.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}

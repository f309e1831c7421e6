/*
 * Pages the rows of an arbitrary SQL query on SQL Server through the stored procedure
 * SYS_DF_DataSplit, which CreateDFProc installs only when sysobjects lacks it. SelectSplitData
 * passes the query text, the page size and a one-based page index. It reads the total row count
 * back through an output parameter and returns the page rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using GALRALIX.Framework.DataAccess;
namespace GALRALIX.Framework
{
	///<summary>
	/// SqlDBData
	///</summary>
	public class SqlDBData
	{
		/// <summary>
		/// 对SQL语句进行分页统计，并返回某页面的记录
		/// </summary>
		/// <param name="Sql">要执行的SQL语句</param>
		/// <param name="PageSize">每页显示纪录数</param>
		/// <param name="PageIndex">要显示的页码(页码从0开始)</param>
		/// <param name="recordCount">返回记录</param>
		/// <returns>DataTable</returns>
		public static DataTable SelectSplitData(string ConnectionString,string Sql,long PageSize,long PageIndex,ref long recordCount)
		{
			// Does not create the procedure, so it must already exist in the target database.
			return SelectSplitData(ConnectionString,Sql,PageSize,PageIndex,ref recordCount,false);
		}

		/// <summary>
		/// 对SQL语句进行分页统计，并返回某页面的记录
		/// </summary>
		/// <param name="Sql">要执行的SQL语句</param>
		/// <param name="PageSize">每页显示纪录数</param>
		/// <param name="PageIndex">要显示的页码(页码从0开始)</param>
		/// <param name="recordCount">返回记录</param>
		/// <param name="CreateProcNow">是否立即创建分页存储过程</param>
		/// <returns>DataTable</returns>
		public static DataTable SelectSplitData(string ConnectionString,string Sql,long PageSize,long PageIndex,ref long recordCount,bool CreateProcNow)
		{
			// Passing true adds a sysobjects query to every call, even when the procedure exists.
			if (CreateProcNow)
			{
				CreateDFProc(ConnectionString);
			}
			SqlParameter[] parms = new SqlParameter[5];
			parms[0] = new SqlParameter("@sql",SqlDbType.NVarChar,4000);
			parms[0].Value = Sql;

			parms[1] = new SqlParameter("@pageSize",SqlDbType.Int);
			parms[1].Value = PageSize;

			parms[2] = new SqlParameter("@pageIndex",SqlDbType.Int);
			// Callers count pages from 0 and the procedure counts from 1. For example, PageIndex 2
			// with PageSize 20 sends 3, which the procedure turns into starting row 41.
			parms[2].Value = PageIndex+1;

			parms[3] = new SqlParameter("@pageCount",SqlDbType.Int);
			parms[3].Direction = ParameterDirection.Output;

			parms[4] = new SqlParameter("@recordCount",SqlDbType.Int);
			parms[4].Direction = ParameterDirection.Output;

			DataSet ds = SqlHelper.ExecuteDataset(ConnectionString, CommandType.StoredProcedure,"SYS_DF_DataSplit", parms);
			// Read only after execution, because output parameters are filled by the call. The
			// computed page count in parms[3] is not passed back.
			recordCount = Convert.ToInt32(parms[4].Value);
			// The page rows come from sp_cursorfetch, which is the procedure's second result set.
			return ds.Tables[1];
		}

		/// <summary>
		/// 创建DataFace平台所需存储过程
		/// </summary>
		public static void CreateDFProc(string ConnectionString)
		{
			// Checks for the procedure by name so that CREATE runs only once per database.
			string sqlQueryExist = " select * from sysobjects where xtype='P' and name='SYS_DF_DataSplit' ";
			DataTable dt = SqlHelper.ExecuteDataset(ConnectionString,CommandType.Text,sqlQueryExist).Tables[0];
			if (dt.Rows.Count == 0)
			{
				StringBuilder strSQL = new StringBuilder();
				strSQL.AppendLine(" CREATE procedure SYS_DF_DataSplit ");
				strSQL.AppendLine(" @sql nvarchar(4000),\t--要执行的sql语句 ");
				strSQL.AppendLine(" @pageIndex  int=1, \t--要显示的页码 ");
				strSQL.AppendLine(" @pageSize int,\t\t--每页的大小 ");
				strSQL.AppendLine(" @pageCount int=0 out,\t--总页数 ");
				strSQL.AppendLine(" @recordCount int=0 out\t--总记录数 ");
				strSQL.AppendLine(" as ");
				strSQL.AppendLine(" set nocount on ");
				strSQL.AppendLine(" declare @p1 int "); 
				strSQL.AppendLine(" exec sp_cursoropen @p1 output,@sql,@scrollopt=1,@ccopt=1,@rowcount=@pagecount output ");
				// The row total must be copied before the next line reuses @pageCount for the page
				// count.
				strSQL.AppendLine(" set @recordCount = @pageCount ");
				// For example, 45 rows with page size 20 gives ceiling(2.25) = 3 pages, and page 2
				// becomes starting row (2-1)*20+1 = 21.
				strSQL.AppendLine(" select @pagecount=ceiling(1.0*@pagecount/@pagesize)\t,@pageIndex=(@pageIndex-1)*@pagesize+1 ");
				strSQL.AppendLine(" exec sp_cursorfetch @p1,16,@pageIndex,@pagesize  ");
				strSQL.AppendLine(" exec sp_cursorclose @p1 ");
				SqlHelper.ExecuteNonQuery(ConnectionString,CommandType.Text,strSQL.ToString());
			}
		}
	}
}

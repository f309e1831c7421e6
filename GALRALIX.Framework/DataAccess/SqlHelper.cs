/*
 * Runs SQL Server commands, each on its own connection that the using block closes on return or on
 * an exception. ExecuteDataset fills a DataSet through a SqlDataAdapter, which opens and closes
 * the connection itself. ExecuteNonQuery opens the connection before it runs and returns the count
 * of affected rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace GALRALIX.Framework.DataAccess
{
	/// <summary>
	/// SQL Server 数据访问
	/// </summary>
	public class SqlHelper
	{
		/// <summary>
		/// 执行命令，返回结果集；输出参数的值带回调用者
		/// </summary>
		public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				SqlCommand command = new SqlCommand(commandText, connection);
				command.CommandType = commandType;
				// The caller's SqlParameter objects are added to the command as they are, so the
				// caller reads output values from those same objects after Fill.
				command.Parameters.AddRange(commandParameters);
				DataSet ds = new DataSet();
				new SqlDataAdapter(command).Fill(ds);
				return ds;
			}
		}

		/// <summary>
		/// 执行命令，返回受影响的行数
		/// </summary>
		public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				SqlCommand command = new SqlCommand(commandText, connection);
				command.CommandType = commandType;
				// Unlike the adapter's Fill, SqlCommand.ExecuteNonQuery needs a connection that is
				// already open.
				connection.Open();
				return command.ExecuteNonQuery();
			}
		}
	}
}

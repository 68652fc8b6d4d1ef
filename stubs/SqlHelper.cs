// Stand-in for Microsoft.ApplicationBlocks.Data (SqlHelper), which no package registry here serves:
// only the member that DataClass calls, running the command on the caller's connection.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper()
        {
        }

        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand(commandText, connection);
            command.CommandType = commandType;
            if (commandParameters != null)
            {
                command.Parameters.AddRange(commandParameters);
            }
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            return command.ExecuteReader();
        }
    }
}

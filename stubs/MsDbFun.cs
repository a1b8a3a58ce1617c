// Stand-in for the maker's ToolsFun library: a yearly counter in a table.
using System.Data.SqlClient;

namespace ToolsFun
{
    public static class MsDbFun
    {
        // Adds pInc to the year's number (a new row if none) and returns it; commits if pCommit.
        public static int GetDbTableYearInc(string pTable, string pYearField, int pYear, string pNoField, int pInc, bool pCommit, ref SqlConnection pConn, ref SqlTransaction pTransaction)
        {
            var command = new SqlCommand($"UPDATE {pTable} SET {pNoField} = {pNoField} + @inc WHERE {pYearField} = @year", pConn, pTransaction);
            command.Parameters.AddWithValue("@inc", pInc);
            command.Parameters.AddWithValue("@year", pYear);
            if (command.ExecuteNonQuery() == 0)
            {
                command.CommandText = $"INSERT INTO {pTable} ({pYearField}, {pNoField}) VALUES (@year, @inc)";
                command.ExecuteNonQuery();
            }
            command.CommandText = $"SELECT {pNoField} FROM {pTable} WHERE {pYearField} = @year";
            int number = (int)command.ExecuteScalar();
            if (pCommit) pTransaction.Commit();
            return number;
        }
    }
}

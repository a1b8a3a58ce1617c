/*
 * Calls MsDbFun.GetDbTableYearInc for table actWay and the given year inside its own transaction,
 * commits, and returns the result as an int.
 */
using System;
using System.Data.SqlClient;
using ToolsFun;

namespace tsbRptInputDataDtlT.DAT
{
    public class tsbRptInputDataDtlT01
    {
        /// <summary>
        /// int_類別_取得最新給號
        /// </summary>
        /// <param name="tmpDefault_Year">int_傳入預設年度</param>
        /// <param name="tmpConnectionTxt">string_傳入連結字串</param>
        public int getSystemNo(int tmpDefault_Year,string tmpConnectionTxt) 
        {
            SqlConnection tmpConn = new SqlConnection(tmpConnectionTxt);
            tmpConn.Open();
            SqlTransaction tmpTransaction = tmpConn.BeginTransaction();
            try
            {
                // ToString then int.Parse throws on a non-numeric result, which skips the commit.
                int tmpNextNo = int.Parse(MsDbFun.GetDbTableYearInc("actWay", "acwYear", tmpDefault_Year, "acwNo", 1, false, ref tmpConn,ref tmpTransaction).ToString());

                tmpTransaction.Commit();

                return tmpNextNo;
            }
            finally
            {
                // Closes the connection whether or not the commit ran.
                tmpConn.Close();
            }
        }
    }
}

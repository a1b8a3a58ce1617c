// Stand-in for the maker's MyLibrary: merges a caller's non-empty SQL parts into a base statement.
namespace MyLibrary
{
    public static class DataBaseExt
    {
        public static string SelectExtension(string SQL, string pSELECT, string pWHERE, string pORDER)
        {
            int order = SQL.LastIndexOf("ORDER BY"), star = SQL.IndexOf('*');
            string head = string.IsNullOrEmpty(pSELECT) ? SQL.Substring(0, order) : SQL.Substring(0, star) + pSELECT + SQL.Substring(star + 1, order - star - 1);
            return DeleteSqlExtension(head, pWHERE) + (string.IsNullOrEmpty(pORDER) ? SQL.Substring(order) : "ORDER BY " + pORDER);
        }

        public static string DeleteSqlExtension(string SQL, string pWHERE)
        {
            return string.IsNullOrEmpty(pWHERE) ? SQL : SQL + "\n    AND (" + pWHERE + ")\n";
        }

        public static string UpdateSqlExtension(string SQL, string pSET, string pWHERE)
        {
            int from = SQL.IndexOf("FROM ");
            return DeleteSqlExtension(string.IsNullOrEmpty(pSET) ? SQL : SQL.Substring(0, from) + "," + pSET + "\n    " + SQL.Substring(from), pWHERE);
        }
    }
}

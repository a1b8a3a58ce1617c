// Stand-in for the maker's Core.Repository: runs a repository's SQL, binding T's properties by name.
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Core.Repository
{
    public abstract class GenericADORepository<T> : IDisposable where T : new()
    {
        private readonly DbConnection connection;

        protected GenericADORepository(string pConnectionString, string pProviderName)
        {
            connection = DbProviderFactories.GetFactory(pProviderName).CreateConnection();
            connection.ConnectionString = pConnectionString;
            connection.Open();
        }

        protected abstract string SelectSQL();
        protected abstract string SelectAnySQL(string pSELECT, string pWHERE, string pORDER);
        protected abstract string InsertSQL();
        protected abstract string DeleteSQL(string pWHERE);
        protected abstract string UpdateSQL(string pSET, string pWHERE);

        public List<T> Select(T pEntity) => Query(SelectSQL(), pEntity);
        public List<T> SelectAny(string pSELECT, string pWHERE, string pORDER, T pEntity) => Query(SelectAnySQL(pSELECT, pWHERE, pORDER), pEntity);
        public int Insert(T pEntity) => Command(InsertSQL(), pEntity).ExecuteNonQuery();
        public int Delete(T pEntity, string pWHERE) => Command(DeleteSQL(pWHERE), pEntity).ExecuteNonQuery();
        public int Update(T pEntity, string pSET, string pWHERE) => Command(UpdateSQL(pSET, pWHERE), pEntity).ExecuteNonQuery();
        public void Dispose() => connection.Dispose();

        private DbCommand Command(string pSQL, T pEntity)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = pSQL;
            foreach (var property in typeof(T).GetProperties())
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@" + property.Name;
                parameter.Value = property.GetValue(pEntity) ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private List<T> Query(string pSQL, T pEntity)
        {
            var list = new List<T>();
            using (DbDataReader reader = Command(pSQL, pEntity).ExecuteReader())
                while (reader.Read())
                {
                    var row = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                        if (!reader.IsDBNull(i)) typeof(T).GetProperty(reader.GetName(i))?.SetValue(row, reader.GetValue(i));
                    list.Add(row);
                }
            return list;
        }
    }
}

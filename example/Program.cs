/*
 * Runs one round trip against SQL Server. It draws yearly numbers, inserts two detail rows under
 * the first number and reads them back by plain and custom select. It then updates one row, maps
 * it to a DTO, deletes it through the service and prints what remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using tsbRptInputDataDtlT.Biz;
using tsbRptInputDataDtlT.Domain;
using tsbRptInputDataDtlT.Domain.DTOs;
using tsbRptInputDataDtlT.Interface.AutoMapperProfile;
using tsbRptInputDataDtlT.Repository;

static class Program
{
    static void Main(string[] args)
    {
        // A first command-line argument replaces the default connection string, and the provider
        // name is always System.Data.SqlClient.
        string connection = args.Length > 0 ? args[0] : "Data Source=127.0.0.1,14330;User ID=sa;Password=sa", provider = "System.Data.SqlClient";
        int year = DateTime.Now.Year;
        var biz = new tsbRptInputDataDtlTBase01();
        int applyNo = biz.getSystemNo(year, connection);
        // The second call draws a further number, so the output shows applyNo and the number after
        // it, and only applyNo is used below.
        Console.WriteLine($"next numbers: {applyNo}, {biz.getSystemNo(year, connection)}");
        using (var repository = new tsbRptInputDataDtlRepository(connection, provider))
        {
            var row = new tsbRptInputDataDtl { tsbYear = year, tsbDecideNo = 1, tsbApplyNo = applyNo, tsbApplySeq = 2, tsbDecideSeq = 1, tsbShareOrgName = "org" };
            repository.Insert(row);
            // The same object is inserted again, so the two rows differ only in tsbApplySeq, first
            // 2 and then 1.
            row.tsbApplySeq = 1;
            repository.Insert(row);
            var keys = new tsbRptInputDataDtl { tsbYear = year, tsbApplyNo = applyNo };
            Print("Select", repository.Select(new tsbRptInputDataDtl { tsbYear = year }));
            // @tsbYear and @tsbApplyNo take their values from the same-named properties of keys,
            // and the highest tsbApplySeq comes first.
            Print("SelectAny", repository.SelectAny("A.tsbApplySeq", "A.tsbYear = @tsbYear AND A.tsbApplyNo = @tsbApplyNo", "A.tsbApplySeq DESC", keys));
            row.tsbOtherNum = 99;
            // With no extra SET or WHERE, the row keyed like row (tsbApplySeq 1) gets tsbOtherNum
            // 99.
            repository.Update(row, null, null);
            Print("Update", repository.Select(row));
            Print("DTO", new[] { new MapperConfiguration(c => c.AddProfile<tsbRptInputDataDtlProfile>()).CreateMapper().Map<tsbRptInputDataDtlDTO>(row) });
            // The arguments run year, decide number, apply number, apply sequence, decide sequence
            // and org, so this targets the tsbApplySeq 1 row.
            Console.WriteLine("deleted: " + new tsbRptInputDataDtlService(connection, provider).DeleteDataByKeys(year, 1, applyNo, 1, 1, "org"));
            Print("left", repository.Select(keys));
        }
    }

    /// <summary>
    /// Null property values print as empty fields.
    /// </summary>
    static void Print(string title, IEnumerable<object> rows) =>
        Console.WriteLine(title + ": " + string.Join(" | ", rows.Select(row => string.Join(",", row.GetType().GetProperties().Select(p => p.GetValue(row))))));
}

/*
 * xUnit tests that run the repository, the numbering class, the service and the mapping profile
 * against a live database. Each row is compared as text, with its property values joined in
 * declaration order: year, apply number, apply sequence, decide number, decide sequence, org and
 * other number.
 */
using System.Linq;
using AutoMapper;
using tsbRptInputDataDtlT.Biz;
using tsbRptInputDataDtlT.Domain;
using tsbRptInputDataDtlT.Domain.DTOs;
using tsbRptInputDataDtlT.Interface.AutoMapperProfile;
using tsbRptInputDataDtlT.Repository;
using Xunit;

// Needs the stand-in stubs/sqlserver.py; each test has a year of its own.
public class Tests
{
    const string Connection = "Data Source=127.0.0.1,14330;User ID=sa;Password=sa", Provider = "System.Data.SqlClient";
    /// <summary>
    /// xUnit builds a new instance for every test, so each test opens its own repository.
    /// </summary>
    readonly tsbRptInputDataDtlRepository repository = new tsbRptInputDataDtlRepository(Connection, Provider);
    static tsbRptInputDataDtl Year(int year) => new tsbRptInputDataDtl { tsbYear = year };

    /// <summary>
    /// The parameter order differs from the property order, and every key defaults to 1 and the org
    /// to "org".
    /// </summary>
    static tsbRptInputDataDtl Row(int year, int applySeq = 1, int? otherNum = null, int decideNo = 1, string org = "org", int applyNo = 1, int decideSeq = 1) =>
        new tsbRptInputDataDtl { tsbYear = year, tsbDecideNo = decideNo, tsbApplyNo = applyNo, tsbApplySeq = applySeq, tsbDecideSeq = decideSeq, tsbShareOrgName = org, tsbOtherNum = otherNum };

    /// <summary>
    /// Null values become empty fields, so Row(3002, 2, 7) gives "3002,1,2,1,1,org,7".
    /// </summary>
    static string Text(object row) => string.Join(",", row.GetType().GetProperties().Select(p => p.GetValue(row)));

    string[] Select(tsbRptInputDataDtl keys) => repository.Select(keys).Select(Text).ToArray();

    /// <summary>
    /// Each insert must report exactly one affected row.
    /// </summary>
    void Insert(params tsbRptInputDataDtl[] rows) => Assert.All(rows, row => Assert.Equal(1, repository.Insert(row)));

    [Fact]
    public void ProfileMapsBothWays()
    {
        var configuration = new MapperConfiguration(c => c.AddProfile<tsbRptInputDataDtlProfile>());
        configuration.AssertConfigurationIsValid();
        // Row(2000, 2, 3, 4, "x", 5, 6) sets applySeq 2, otherNum 3, decideNo 4, org x, applyNo 5
        // and decideSeq 6, which reads back in property order as 2000,5,2,4,6,x,3.
        var dto = configuration.CreateMapper().Map<tsbRptInputDataDtlDTO>(Row(2000, 2, 3, 4, "x", 5, 6));
        Assert.Equal("2000,5,2,4,6,x,3", Text(dto));
        // The round trip matches because DTO and entity declare the same properties in the same
        // order.
        Assert.Equal(Text(dto), Text(configuration.CreateMapper().Map<tsbRptInputDataDtl>(dto)));
    }

    [Fact]
    public void GetSystemNoCountsEachYear()
    {
        var biz = new tsbRptInputDataDtlTBase01();
        // The counter starts at 1 for each year and counts separately per year.
        Assert.Equal(new[] { 1, 2, 1 }, new[] { 2901, 2901, 2902 }.Select(year => biz.getSystemNo(year, Connection)));
    }

    [Fact]
    public void InsertedRowsAreSelectedByKeysInKeyOrder()
    {
        Insert(Row(3002, 2, 7), Row(3002, decideNo: 2), Row(3002));
        // The expected order sorts tsbDecideNo ahead of tsbApplySeq, so the decideNo 2 row comes
        // last although its applySeq is 1.
        var rows = new[] { "3002,1,1,1,1,org,", "3002,1,2,1,1,org,7", "3002,1,1,2,1,org," };
        // All six keys are set and tsbOtherNum is null, yet the row with 7 still matches, so the
        // null tsbOtherNum does not filter.
        Assert.Equal(new[] { rows[1] }, Select(Row(3002, 2)));
        Assert.Equal(rows, Select(Year(3002)));
        // An empty entity returns the whole table, so other tests' years are filtered out here.
        Assert.Equal(rows, Select(new tsbRptInputDataDtl()).Where(t => t.StartsWith("3002,")));
    }

    [Fact]
    public void SelectAnyMergesSelectWhereAndOrder()
    {
        Insert(Row(3003, 1, 10), Row(3003, 2, 30), Row(3003, 3, 20));
        var rows = repository.SelectAny("A.tsbApplySeq, A.tsbOtherNum", "A.tsbYear = @tsbYear AND A.tsbOtherNum >= @tsbOtherNum",
            "A.tsbOtherNum DESC", new tsbRptInputDataDtl { tsbYear = 3003, tsbOtherNum = 20 });
        // Columns outside the select list stay null, so Text leaves their places empty.
        Assert.Equal(new[] { ",,2,,,,30", ",,3,,,,20" }, rows.Select(Text));
    }

    [Fact]
    public void UpdateWritesOnlyTheKeyedRow()
    {
        Insert(Row(3004, 1, 5), Row(3004, 2, 5));
        Assert.Equal(1, repository.Update(Row(3004, 1, 99), null, null));
        Assert.Equal(new[] { "3004,1,1,1,1,org,99", "3004,1,2,1,1,org,5" }, Select(Year(3004)));
    }

    [Fact]
    public void DeleteRemovesOnlyTheMatchedRow()
    {
        Insert(Row(3005, 1), Row(3005, 2), Row(3005, 3));
        // The extra WHERE is literal SQL and narrows the year's rows to one.
        Assert.Equal(1, repository.Delete(Year(3005), "A.tsbApplySeq = 2"));
        Assert.Equal(new[] { "3005,1,1,1,1,org,", "3005,1,3,1,1,org," }, Select(Year(3005)));
    }

    [Fact]
    public void DeleteDataByKeysNeedsAllSixKeys()
    {
        // After the first row, each row differs from Row(3006) in exactly one key, so only the
        // first row matches all six.
        Insert(Row(3006), Row(3006, 2), Row(3006, decideNo: 2), Row(3006, org: "o"), Row(3006, applyNo: 2), Row(3006, decideSeq: 2));
        Assert.Equal(1, new tsbRptInputDataDtlService(Connection, Provider).DeleteDataByKeys(3006, 1, 1, 1, 1, "org"));
        Assert.Equal(5, Select(Year(3006)).Length);
        Assert.Empty(Select(Row(3006)));
    }
}

/*
 * Supplies the SQL text that the GenericADORepository base class uses for the tsbRptInputDataDtl
 * table, keyed on year, decide number, apply number, apply sequence, decide sequence and share org
 * name. Each override only builds and returns a string; the base class binds parameters and runs
 * it. Filters use "column = @p OR @p IS NULL", so a parameter passed as NULL drops that condition.
 * Three overrides pass their base text and caller-supplied clauses to DataBaseExt helpers.
 */
using System;
using Core.Repository;
using tsbRptInputDataDtlT.Domain;
using tsbRptInputDataDtlT.Interface;
using System.Data.Common;
using MyLibrary;

namespace tsbRptInputDataDtlT.Repository
{
    public class tsbRptInputDataDtlRepository : GenericADORepository<tsbRptInputDataDtl>, IDisposable
    {

        /// <summary>
        /// Hands the connection string and provider name straight to the base repository.
        /// </summary>
        public tsbRptInputDataDtlRepository(string pConnectionString, string pProviderName)
            : base(pConnectionString, pProviderName)
        {
        }

        protected override string SelectSQL()
        {
            // "WHERE 1 = 1" lets every filter begin with AND. With only @tsbYear set and the other
            // five parameters NULL, the query returns every row for that year, sorted by the six
            // key columns.
            string SQL = @"
SELECT TOP 100 PERCENT *
    FROM tsbRptInputDataDtl A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	  AND (A.tsbYear = @tsbYear OR @tsbYear IS NULL)
AND (A.tsbDecideNo = @tsbDecideNo OR @tsbDecideNo IS NULL)
AND (A.tsbApplyNo = @tsbApplyNo OR @tsbApplyNo IS NULL)
AND (A.tsbApplySeq = @tsbApplySeq OR @tsbApplySeq IS NULL)
AND (A.tsbDecideSeq = @tsbDecideSeq OR @tsbDecideSeq IS NULL)
AND (A.tsbShareOrgName = @tsbShareOrgName OR @tsbShareOrgName IS NULL)

    ORDER BY  A.tsbYear ,A.tsbDecideNo ,A.tsbApplyNo ,A.tsbApplySeq ,A.tsbDecideSeq ,A.tsbShareOrgName    --A.bnkBankNo, A.bnksBankSubNo
";

            return SQL;
        }

        protected override string SelectAnySQL(string pSELECT, string pWHERE, string pORDER)
        {
            // This base query has no filters, so every row matches until
            // DataBaseExt.SelectExtension merges in the pSELECT, pWHERE and pORDER clauses.
            string SQL = @"
SELECT TOP 100 PERCENT *
    FROM tsbRptInputDataDtl A
    WHERE 1 = 1
    ORDER BY  A.tsbYear ,A.tsbDecideNo ,A.tsbApplyNo ,A.tsbApplySeq ,A.tsbDecideSeq ,A.tsbShareOrgName    ---A.bnkBankNo, A.bnksBankSubNo
";

            return DataBaseExt.SelectExtension(SQL, pSELECT, pWHERE, pORDER);
        }

        protected override string InsertSQL()
        {
            // All seven columns are inserted, so each parameter, including the non-key
            // tsbOtherNum, must be bound.
            string SQL =
@"
INSERT INTO tsbRptInputDataDtl
    (
	--  bnkBankNo, bnksBankSubNo, bnksBankSubName, bnksBankSubAlias, bnksToBankSubNo
    --, bnksToBankSubDate, bnksOldName, bnksMemo, bnksCreateDate, bnksStopFlag
    --, bnksStopDate
	  tsbYear,
tsbApplyNo,
tsbApplySeq,
tsbDecideNo,
tsbDecideSeq,
tsbShareOrgName,
tsbOtherNum

	)
VALUES
    (
	--@bnkBankNo, @bnksBankSubNo, @bnksBankSubName, @bnksBankSubAlias, @bnksToBankSubNo
    --, @bnksToBankSubDate, @bnksOldName, @bnksMemo, @bnksCreateDate, @bnksStopFlag
    --, @bnksStopDate
	 @tsbYear,
@tsbApplyNo,
@tsbApplySeq,
@tsbDecideNo,
@tsbDecideSeq,
@tsbShareOrgName,
@tsbOtherNum

	)
";

            return SQL;
        }

        protected override string DeleteSQL(string pWHERE)
        {
            // If all six key parameters are NULL, every condition is true and every row in the
            // table matches.
            string SQL =
@"
DELETE A
    FROM tsbRptInputDataDtl A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	AND (A.tsbYear = @tsbYear OR @tsbYear IS NULL)
AND (A.tsbDecideNo = @tsbDecideNo OR @tsbDecideNo IS NULL)
AND (A.tsbApplyNo = @tsbApplyNo OR @tsbApplyNo IS NULL)
AND (A.tsbApplySeq = @tsbApplySeq OR @tsbApplySeq IS NULL)
AND (A.tsbDecideSeq = @tsbDecideSeq OR @tsbDecideSeq IS NULL)
AND (A.tsbShareOrgName = @tsbShareOrgName OR @tsbShareOrgName IS NULL)

";

            return DataBaseExt.DeleteSqlExtension(SQL, pWHERE);
        }

        protected override string UpdateSQL(string pSET, string pWHERE)
        {
            // The SET list reuses the key parameters that locate the row. A key parameter left
            // NULL drops its filter and also writes NULL into that column for every matched row.
            string SQL =
@"
UPDATE A
    SET 
	    -- bnkBankNo = @bnkBankNo
        --,bnksBankSubNo = @bnksBankSubNo
        --,bnksBankSubName = @bnksBankSubName
        --,bnksBankSubAlias = @bnksBankSubAlias
        --,bnksToBankSubNo = @bnksToBankSubNo
        --,bnksToBankSubDate = @bnksToBankSubDate
        --,bnksOldName = @bnksOldName
        --,bnksMemo = @bnksMemo
        --,bnksCreateDate = @bnksCreateDate
        --,bnksStopFlag = @bnksStopFlag
        --,bnksStopDate = @bnksStopDate
		tsbYear = @tsbYear,
tsbApplyNo = @tsbApplyNo,
tsbApplySeq = @tsbApplySeq,
tsbDecideNo = @tsbDecideNo,
tsbDecideSeq = @tsbDecideSeq,
tsbShareOrgName = @tsbShareOrgName,
tsbOtherNum = @tsbOtherNum


    FROM tsbRptInputDataDtl A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	AND (A.tsbYear = @tsbYear OR @tsbYear IS NULL)
AND (A.tsbDecideNo = @tsbDecideNo OR @tsbDecideNo IS NULL)
AND (A.tsbApplyNo = @tsbApplyNo OR @tsbApplyNo IS NULL)
AND (A.tsbApplySeq = @tsbApplySeq OR @tsbApplySeq IS NULL)
AND (A.tsbDecideSeq = @tsbDecideSeq OR @tsbDecideSeq IS NULL)
AND (A.tsbShareOrgName = @tsbShareOrgName OR @tsbShareOrgName IS NULL)

";

            // DataBaseExt.UpdateSqlExtension merges the caller's pSET and pWHERE with this base
            // statement.
            return DataBaseExt.UpdateSqlExtension(SQL, pSET, pWHERE);
        }
    }
}

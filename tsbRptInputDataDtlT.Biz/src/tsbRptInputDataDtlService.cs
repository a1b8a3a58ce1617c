/*
 * Deletes detail rows by their full key, opening and disposing a repository for each call from the
 * stored connection string and provider name.
 */
using tsbRptInputDataDtlT.Domain;
using tsbRptInputDataDtlT.Interface.Service;
using tsbRptInputDataDtlT.Repository;

namespace tsbRptInputDataDtlT.Biz
{
    public class tsbRptInputDataDtlService : ItsbRptInputDataDtlService
    {
        private readonly string connectionString, providerName;

        public tsbRptInputDataDtlService(string pConnectionString, string pProviderName)
        {
            connectionString = pConnectionString;
            providerName = pProviderName;
        }

        // Deletes the row whose six keys all match; returns the number of rows deleted.
        public int DeleteDataByKeys(int ptsbYear, int ptsbDecideNo, int ptsbApplyNo, int ptsbApplySeq, int ptsbDecideSeq, string ptsbShareOrgName)
        {
            // No extra WHERE is passed, so only the six key fields decide the match, and
            // tsbOtherNum stays null. The tests expect a row that differs in any single key to
            // survive.
            using (var repository = new tsbRptInputDataDtlRepository(connectionString, providerName))
                return repository.Delete(new tsbRptInputDataDtl { tsbYear = ptsbYear, tsbDecideNo = ptsbDecideNo, tsbApplyNo = ptsbApplyNo, tsbApplySeq = ptsbApplySeq, tsbDecideSeq = ptsbDecideSeq, tsbShareOrgName = ptsbShareOrgName }, null);
        }
    }
}

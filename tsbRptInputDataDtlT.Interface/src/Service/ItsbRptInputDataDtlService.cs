/*
 * Declares a service contract whose single operation deletes tsbRptInputDataDtl data by key
 * values.
 */
using tsbRptInputDataDtlT.Domain;
using Core;
using tsbRptInputDataDtlT.Domain.DTOs;
using AutoMapper;
using tsbRptInputDataDtlT.Interface.AutoMapperProfile;
namespace tsbRptInputDataDtlT.Interface.Service
{
    public interface ItsbRptInputDataDtlService {
        /// <summary>
        /// All six parameters are passed together as the key.
        /// </summary>
        int DeleteDataByKeys(int ptsbYear,int ptsbDecideNo,int ptsbApplyNo,int ptsbApplySeq,int ptsbDecideSeq,string ptsbShareOrgName);
    }
}

using AutoMapper;
using tsbRptInputDataDtlT.Domain;
using tsbRptInputDataDtlT.Domain.DTOs;

namespace tsbRptInputDataDtlT.Interface.AutoMapperProfile
{
    /// <summary>
    /// tsbRptInputDataDtl 数据实体转换设置类。
    /// </summary>
    public class tsbRptInputDataDtlProfile : Profile
    {
        /// <summary>
        /// Both directions must be registered separately because AutoMapper maps one
        /// source-to-destination pair per CreateMap; omitting either breaks that conversion at
        /// runtime.
        /// </summary>
        protected override void Configure()
        {
            // 将tsbRptInputDataDtl转换为tsbRptInputDataDtlDTO
            Mapper.CreateMap<Domain.tsbRptInputDataDtl, tsbRptInputDataDtlDTO>();

            // 将tsbRptInputDataDtlDTO转换为tsbRptInputDataDtl
            Mapper.CreateMap<tsbRptInputDataDtlDTO, Domain.tsbRptInputDataDtl>();
        }
    }
}

using AutoMapper;
using System.Diagnostics.CodeAnalysis;
using tsbRptInputDataDtlT.Domain;
using tsbRptInputDataDtlT.Domain.DTOs;

namespace tsbRptInputDataDtlT.Interface.AutoMapperProfile
{
    public class tsbRptInputDataDtlProfile : Profile
    {
        protected override void Configure()
        {
            // Both directions are registered, so a detail record maps to its transfer object and
            // back. Each direction needs its own map.
            Mapper.CreateMap<tsbRptInputDataDtl, tsbRptInputDataDtlDTO>();
            Mapper.CreateMap<tsbRptInputDataDtlDTO, tsbRptInputDataDtl>();
        }
    }
}

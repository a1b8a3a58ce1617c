/*
 * Registers AutoMapper maps in both directions between the tsbRptInputDataDtl entity and its DTO,
 * matching members by name.
 */
using AutoMapper;
using System.Diagnostics.CodeAnalysis;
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
        /// Both maps are needed because each CreateMap call maps only one direction.
        /// </summary>
        public tsbRptInputDataDtlProfile()
        {
            // 将tsbRptInputDataDtl转换为tsbRptInputDataDtlDTO
            CreateMap<tsbRptInputDataDtl, tsbRptInputDataDtlDTO>();

            // 将tsbRptInputDataDtlDTO转换为tsbRptInputDataDtl
            CreateMap<tsbRptInputDataDtlDTO, tsbRptInputDataDtl>();
        }
    }
}

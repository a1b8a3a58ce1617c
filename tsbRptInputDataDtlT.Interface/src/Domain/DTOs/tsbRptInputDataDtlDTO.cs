/*
 * Transfer shape declaring the same seven nullable properties, in the same order, as the domain
 * entity.
 */
namespace tsbRptInputDataDtlT.Domain.DTOs
{
    public class tsbRptInputDataDtlDTO
    {
        public int? tsbYear { get; set; }
        public int? tsbApplyNo { get; set; }
        public int? tsbApplySeq { get; set; }
        public int? tsbDecideNo { get; set; }
        public int? tsbDecideSeq { get; set; }
        public string tsbShareOrgName { get; set; }
        public int? tsbOtherNum { get; set; }
    }
}

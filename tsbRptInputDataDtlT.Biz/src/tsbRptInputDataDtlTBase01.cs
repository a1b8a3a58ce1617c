/*
 * Forwards a year and connection text to the data-layer class tsbRptInputDataDtlT01 and returns
 * its integer unchanged.
 */
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace tsbRptInputDataDtlT.Biz
{
    public class tsbRptInputDataDtlTBase01
    {
        public int getSystemNo(
            int tmpDefault_Year
            , string tmpConnectionTxt)
        {
            // Each call builds a fresh data-layer object, so this class keeps no state between
            // calls.
            return new tsbRptInputDataDtlT.DAT.tsbRptInputDataDtlT01()
                    .getSystemNo(
                            tmpDefault_Year
                            , tmpConnectionTxt);
        }
    }
}

/*
 * Fetches a workbook by file id through the GoogleAPIService that the Beast passed to the
 * constructor supplies, and hands the routine to ServiceViaBeast before returning that same
 * routine to the caller.
 */
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
    public class GoogleAPIAdapter : BeastContainer
    {
        public GoogleAPIAdapter(Beast beast)
        {
            Beast = beast;
        }

        public IReturnRoutine<GoogleAPIService.Workbook> GetWorkbook(string fileId)
        {
            var routine = Beast.GetImmediateService<GoogleAPIService>().GetWorkbook(fileId);
            ServiceViaBeast(routine);
            return routine;
        }
    }
}

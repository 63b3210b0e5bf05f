// Stand-in server: the "googleapi" service (see Server.cs). GetWorksheet answers from the
// workbooks of the data file (config.json, "workbooks": file id -> title, sheets as CSV text, last
// modified); an id the file lacks is refused.
using System.Linq;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.GoogleAPI;
using Dalrovik.Beast.Internal;
using Newtonsoft.Json.Linq;

namespace BeastServer
{
    [Serves("googleapi", typeof(GoogleAPIService))]
    public class GoogleAPIHandler : IJoinsServer
    {
        private JObject workbooks;

        public void Join(Server server)
        {
            workbooks = (JObject)server.Get<ConfigHandler>().Data["workbooks"];
        }

        public GetWorksheetResponse GetWorksheet(GetWorksheetRequest request)
        {
            JToken book = workbooks[request.DocumentId];
            if (book == null)
            {
                throw Server.Error(ServiceErrorCode.ResourceDoesNotExistError, "no workbook " + request.DocumentId);
            }
            return new GetWorksheetResponse((string)book["title"],
                ((JObject)book["sheets"]).Properties().ToDictionary(p => p.Name, p => (string)p.Value),
                ThriftConversions.ConvertDateTime((System.DateTime)book["lastModified"]));
        }
    }
}

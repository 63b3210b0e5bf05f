/*
 * Wraps one remote call as a routine. GetWorkbook passes ServiceRequestHelper.DoRequest three
 * things: a client factory, a begin step that sends the file id, and an end step that reads the
 * reply. The end step then maps that reply onto a Workbook. Instances come only from Create,
 * because the constructor is private.
 */
using Thrift.Protocol;
using Dalrovik.Beast.GoogleAPI;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
  /// <summary>
  /// Client side of the "googleapi" service: GetWorkbook sends GetWorksheet and hands back its
  /// answer as a Workbook.
  /// </summary>
  internal class GoogleAPIServiceImpl : GoogleAPIService
  {
    private IRequestWorker worker;

    private GoogleAPIServiceImpl(IRequestWorker worker, IEnvironment environ)
    {
      this.worker = worker;
    }

    internal static Service Create(IRequestWorker worker, IEnvironment environ)
    {
      return new GoogleAPIServiceImpl(worker, environ);
    }

    public override IReturnRoutine<Workbook> GetWorkbook(string fileId)
    {
      return new MethodRoutine<Workbook>(ServiceRequestHelper.DoRequest<GoogleAPI.GoogleAPIService.Client, Workbook>(this.worker, GoogleAPIService.Id(), "GetWorksheet", CreateClient,
        (client, wRequest) => client.Begin_GetWorksheet(null, null, new GetWorksheetRequest(fileId)),
        client => ToWorkbook(client.End_GetWorksheet(null))));
    }

    /// <summary>
    /// Copies the title and sheets across unchanged and turns the wire timestamp into the
    /// Workbook's LastModified through ThriftConversions.
    /// </summary>
    private static Workbook ToWorkbook(GetWorksheetResponse response)
    {
      return new Workbook
      {
        Title = response.Title,
        Sheets = response.Sheets,
        LastModified = ThriftConversions.ConvertTimestamp(response.LastModified)
      };
    }

    public static GoogleAPI.GoogleAPIService.Client CreateClient(TProtocol iprot, TProtocol oprot)
    {
      return new GoogleAPI.GoogleAPIService.Client(iprot, oprot);
    }
  }
}

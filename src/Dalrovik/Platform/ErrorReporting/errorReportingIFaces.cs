using System;
using System.Collections;
using System.Collections.Generic;

namespace Dalrovik.Platform.ErrorReporting
{
    // Enum denoting the relative severity of a reported event
    public enum ErrorLevel
    {
        Critical,        // Critical enough to need our immediate attention / should really be looked at
        Inconsequential  // Low priority corner case that likely impacts few users / are likely repetitive
    }

    /* Represents a report of an exception (typically) that is
    meant to be sent to the client to report errors to server */
    public interface IErrorReport
    {
        Exception Exception { get; set; }
        string ApplicationId { get; set; }
        string Uuid { get; set; }
        ErrorLevel ErrorLevel { get; set; }
        IDictionary ProductData { get; set; }
        List<string> ActiveSocialServices { get; set; }
        /// <summary>
        /// Read-only, so the report sets the timestamp itself, in Unix seconds UTC.
        /// </summary>
        long UtcTimeStampUnixSeconds { get; }
        /// <summary>
        /// Serializes the report for sending.
        /// </summary>
        string ToJson();
    }

    /* Data Provider for IErrorReport.  This should be implemented by anyone
    who wishes to add additional data to error reports generated in
    relevant contexts (eg when this DLL is in a game) */
    public interface IErrorReportingDataProvider
    {
        /// <summary>
        /// Key that identifies this provider's data within a report.
        /// </summary>
        string DataIdentifier { get; }
        Dictionary<string, object> GetData(Exception exception, ErrorLevel errorLevel);
        /// <summary>
        /// Data in this dictionary is meant to be compressed, kept apart from the plain data of
        /// GetData.
        /// </summary>
        Dictionary<string, object> GetDataToCompress(Exception exception, ErrorLevel errorLevel);
    }

    /* Interface for the error reporting service that enables clients to register
    data providers and report errors that contain extra data supplied by these data providers */
    public interface IErrorReportingService
    {
        /// <summary>
        /// Registered providers add data to each report until they are unregistered.
        /// </summary>
        void RegisterDataProvider(IErrorReportingDataProvider provider);
        void UnregisterDataProvider(IErrorReportingDataProvider provider);
        void ReportError(IErrorReport report);
    }
}

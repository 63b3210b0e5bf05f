/*
 * Runs age checks and data association through native functions, each as an asynchronous request.
 * A ServiceResponseHandle is created, its pointer goes to native code with a static callback, and
 * the handle's ServiceResponse is returned. When native code answers, the callback resolves the
 * pointer back to the handle and fulfils it. For Check, the callback also converts the integer
 * results into an AgeCheqInfo, a plain field holder with a multi-line ToString.
 */
using System;
using System.Runtime.InteropServices;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;

namespace Dalrovik.Platform.AgeCheq
{
    public class AgeCheqService : IAgeCheqService
    {
        /// <summary>
        /// Native results arrive as integers: two are enum values and five are flags, while
        /// apiVersion and numTrials pass through as numbers.
        /// </summary>
        private delegate void OnCheckFinishedDelegate
        (
            IntPtr handle,
            int apiVersion,
            int parentAuthorization,
            int checkType,
            int authorized,
            int blocked,
            int under13,
            int under18,
            int underDevSpecifiedAge,
            int numTrials,
            PlatformErrorInternal error
        );

        [DllImport("game")]
        private static extern void BFAgeCheqCheck
        (
            OnCheckFinishedDelegate callback,
            IntPtr handle,
            string ageCheqPIN
        );

        public ServiceResponse<AgeCheqResponseCode, AgeCheqInfo> Check
        (
            string ageCheqPIN
        )
        {
            var check = new ServiceResponseHandle<AgeCheqResponseCode, AgeCheqInfo>();
            // The returned response completes only when OnCheckFinishedCallback fulfils the
            // handle.
            BFAgeCheqCheck(OnCheckFinishedCallback, check.GCHandleAsIntPtr, ageCheqPIN);
            return check.ServiceResponse;
        }

        [AOT.MonoPInvokeCallback(typeof(OnCheckFinishedDelegate))]
        private static void OnCheckFinishedCallback
        (
            IntPtr handle,
            int apiVersion,
            int parentAuthorization,
            int checkType,
            int authorized,
            int blocked,
            int under13,
            int under18,
            int underDevSpecifiedAge,
            int numTrials,
            PlatformErrorInternal error
        )
        {
            var check = ServiceResponseHandle<AgeCheqResponseCode, AgeCheqInfo>.ServiceResponseHandleFromIntPtr(handle);
            if (check != null)
            {
                AgeCheqInfo info = null;
                // Info is built only when no error was reported; with an error, the response is
                // fulfilled with null info.
                if (error == null)
                {
                    info = new AgeCheqInfo();
                    info.apiVersion = apiVersion;
                    // The integers are cast directly to the enums, so a value matching no named
                    // member still casts and gives an unnamed enum value.
                    info.parentAuthorization = (ParentAuthorization)parentAuthorization;
                    info.checkType = (CheckType)checkType;
                    // Flags are converted with the ToBool extension.
                    info.authorized = authorized.ToBool();
                    info.blocked = blocked.ToBool();
                    info.under13 = under13.ToBool();
                    info.under18 = under18.ToBool();
                    info.underDevSpecifiedAge = underDevSpecifiedAge.ToBool();
                    info.numTrials = numTrials;
                }
                // MakeFromInternal runs in both cases, so the response carries the converted error
                // alongside the info.
                check.Fulfill(PlatformError<AgeCheqResponseCode>.MakeFromInternal(error), info);
            }
        }

        private delegate void OnAssociateDataFinishedDelegate
        (
            IntPtr handle,
            PlatformErrorInternal error
        );

        [DllImport("game")]
        private static extern void BFAgeCheqAssociateData
        (
            OnAssociateDataFinishedDelegate callback,
            IntPtr handle,
            string data,
            string ageCheqPIN
        );

        /// <summary>
        /// Same request pattern as Check, but the response carries nothing besides the error.
        /// </summary>
        public ServiceResponse<AgeCheqResponseCode> AssociateData
        (
            string data,
            string ageCheqPIN
        )
        {
            var associateData = new ServiceResponseHandle<AgeCheqResponseCode>();
            BFAgeCheqAssociateData(OnAssociateDataFinishedCallback, associateData.GCHandleAsIntPtr, data, ageCheqPIN);
            return associateData.ServiceResponse;
        }

        [AOT.MonoPInvokeCallback(typeof(OnAssociateDataFinishedDelegate))]
        private static void OnAssociateDataFinishedCallback
        (
            IntPtr handle,
            PlatformErrorInternal error
        )
        {
            var associateData = ServiceResponseHandle<AgeCheqResponseCode>.ServiceResponseHandleFromIntPtr(handle);
            // A pointer that yields no handle is dropped without fulfilling anything.
            if (associateData != null)
            {
                associateData.Fulfill(PlatformError<AgeCheqResponseCode>.MakeFromInternal(error));
            }
        }

        private AgeCheqService()
        {
        }

        public static string ServiceId { get { return "agecheq"; } }
    }

    /// <summary>
    /// Holds one check result; OnCheckFinishedCallback sets every field when no error occurred.
    /// </summary>
    public class AgeCheqInfo
    {
        public ParentAuthorization parentAuthorization;
        public CheckType checkType;
        public int numTrials;
        public int apiVersion;
        public bool authorized;
        public bool blocked;
        public bool under13;
        public bool under18;
        public bool underDevSpecifiedAge;

        /// <summary>
        /// Prints one field per line, indented four spaces, starting with apiVersion.
        /// </summary>
        public override string ToString()
        {
            return string.Format("AgeCheqInfo:\n    apiVersion = {0}\n    parentAuthorization = {1}\n    checkType = {2}\n    authorized = {3}\n    blocked = {4}\n    under13 = {5}\n    under18 = {6}\n    underDevSpecifiedAge = {7}\n    numTrials = {8}", apiVersion, parentAuthorization, checkType, authorized, blocked, under13, under18, underDevSpecifiedAge, numTrials);
        }
    }
}

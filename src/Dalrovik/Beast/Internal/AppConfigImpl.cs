/*
 * Fetches the backend app config for this device. GetAppConfig turns the caller's tags into
 * request tags and hands a factory for the doGetAppConfig coroutine to a RetryWorker. The
 * coroutine sends the request and builds an AppConfig from the reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Config;
using Dalrovik.Platform.Coroutines;
using UnityEngine;

namespace Dalrovik.Beast.Internal
{
    /// Beast class for accessing backend AppConfig data.
    public class AppConfigImpl : BeastContainer, IDisposable, IAppConfig
    {
        public AppConfigImpl(Beast beast)
        {
            Beast = beast;
        }

        public IReturnRoutine<AppConfig> GetAppConfig(Dictionary<string, string> tags = null)
        {
            var convertedTags = new List<AppConfigTag>();
            // Null tags give an empty tag list rather than a null one.
            if (tags != null) {
                foreach (var kvp in tags) {
                    convertedTags.Add(new AppConfigTag(kvp.Key, kvp.Value));
                }
            }

            var worker = new RetryWorker(this, "AppConfig.GetAppConfig");
            // A lambda is passed rather than a started enumerator, so the worker can create a
            // fresh coroutine whenever it invokes it.
            return worker.Start<AppConfig>(() => doGetAppConfig(convertedTags), 2);
        }

        IEnumerator doGetAppConfig(List<AppConfigTag> tags)
        {
            var service = Beast.GetImmediateService<ConfigService>();

            var rawRequest = new Dalrovik.Beast.Config.GetAppConfigForDeviceRequest();
            rawRequest.Version = 3;
            rawRequest.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
            rawRequest.DeviceId = Beast.DeviceInfo.InstallId;
            rawRequest.Tags = tags;

            Debug.LogFormat("[Beast.AppConfig.GetAppConfig] - Sending request for client version: {0}", Beast.Environment.CurrentClientVersion.PrettyString());

            AccountMetadata accountMetadata = Beast.DeviceInfo.CreateMetadata();
            rawRequest.DeviceInfo = accountMetadata.DeviceInfo;

            var request = service.GetAppConfigForDevice(rawRequest);
            yield return request;

            var config = new AppConfig();

            // With no response value, the config carries the current client version instead of a
            // server-supplied one.
            if (!request.Return.HasValue) {
                Debug.LogFormat("[Beast.AppConfig.GetAppConfig] - No response");
                config.FilesyncClientVersion = Beast.Environment.CurrentClientVersion;

                yield return new Return<AppConfig>(config);
            }

            var response = request.Return.Value;
            // The server's client version replaces the local one; the manifest URL is set only
            // when the response carries a Config, otherwise it keeps its default.
            config.FilesyncClientVersion = new ClientVersion(response.ClientVersion);
            if (response.Config != null) {
                config.FilesyncManifestUrl = response.Config.FilesyncManifestUrl;
            }

            Debug.LogFormat("[Beast.AppConfig.GetAppConfig] - Current FileSync client version: {0}", config.FilesyncClientVersion.PrettyString());

            yield return new Return<AppConfig>(config);
        }
    }
}

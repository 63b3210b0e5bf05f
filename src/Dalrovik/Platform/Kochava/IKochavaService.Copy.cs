/*
 * Attribution tracking: send titled events, link identity maps, and read the device id.
 */
using System.Collections.Generic;
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Kochava
{
    public interface IKochavaService
    {
        void TrackEvent(string event_title, string event_value);
        void IdentityLinkEvent(Dictionary<string, string> identities);
        string GetKochavaDeviceId();
    }
}

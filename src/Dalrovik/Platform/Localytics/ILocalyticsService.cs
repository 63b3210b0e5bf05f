/*
 * Sets custom dimensions and reports an IAP customer value increase.
 */
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.Localytics
{
    public interface ILocalyticsService
    {
        void SetCustomDimensions(string[] customDimensions);
        void SendIAPEvent(int customerValueIncrease);
    }
}

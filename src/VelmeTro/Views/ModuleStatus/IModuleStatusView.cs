/*
 * Display calls for module status: serial number, SIM card status, and network status with its
 * technology.
 */
using VelmeTro.Model.ModuleStatus;

namespace VelmeTro.Views.ModuleStatus
{
    public interface IModuleStatusView
    {
        void ShowSerialNo(string serialNo);
        void ShowSimCardStatus(SimCardStatus simCardStatus);
        void ShowNetworkStatus(NetworkStatus networkStatus, NetworkTech networkTech);
    }
}

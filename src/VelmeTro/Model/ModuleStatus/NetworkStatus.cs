/*
 * Registration state given by IModuleStatusModel.NetworkStatus; NotAvailable is 0, the default
 * value.
 */
namespace VelmeTro.Model.ModuleStatus
{
    public enum NetworkStatus
    {
        NotAvailable,
        NotRegistered,
        Searching,
        Registered,
        Unsupported
    }
}

/*
 * Radio technology given by IModuleStatusModel.NetworkTech; NotAvailable is 0, the default value.
 */
namespace VelmeTro.Model.ModuleStatus
{
    public enum NetworkTech
    {
        NotAvailable,
        NB_IOT,
        LTE_M,
        NotSupported
    }
}

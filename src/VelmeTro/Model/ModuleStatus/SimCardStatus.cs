/*
 * SIM state given by IModuleStatusModel.SimCardStatus; NotInserted is 0, the default value.
 */
namespace VelmeTro.Model.ModuleStatus
{
    public enum SimCardStatus
    {
        NotInserted,
        Ready,
        Locked
    }
}

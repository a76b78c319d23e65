using System;

namespace VelmeTro.Model.ModuleStatus
{
    /// <summary>
    /// The module's serial number, SIM state and network registration, each with a change event.
    /// </summary>
    public interface IModuleStatusModel
    {
        event EventHandler<EventArgs> SerialNoChanged;
        event EventHandler<EventArgs> SimCardStatusChanged;
        event EventHandler<EventArgs> NetworkStatusChanged;

        string SerialNo { get; }
        SimCardStatus SimCardStatus { get; }
        NetworkStatus NetworkStatus { get; }
        NetworkTech NetworkTech { get; }
    }
}

/*
 * Keeps the module status view in step with its model. The constructor subscribes to the model's
 * three change events and then pushes the current serial number, SIM card status and network
 * status into the view, so the view shows values before any event arrives. Each handler ignores
 * the event arguments and rereads the changed value from the model.
 */
using System;
using VelmeTro.Model.ModuleStatus;
using VelmeTro.Views.ModuleStatus;

namespace VelmeTro.Presenter
{
    /// <summary>
    /// Shows the module status model's values in its view: once at start, then on every change
    /// event.
    /// </summary>
    class ModuleStatusPresenter
    {
        private readonly IModuleStatusView view;
        private readonly IModuleStatusModel model;

        public ModuleStatusPresenter(IModuleStatusView view, IModuleStatusModel model)
        {
            this.view = view;
            this.model = model;

            // Subscribing before the first Show calls means no change made after this point is
            // missed by the view.
            this.model.SerialNoChanged += this.SerialNoChanged;
            this.model.SimCardStatusChanged += this.SimCardStatusChanged;
            this.model.NetworkStatusChanged += this.NetworkStatusChanged;

            this.view.ShowSerialNo(this.model.SerialNo);
            this.view.ShowSimCardStatus(this.model.SimCardStatus);
            this.view.ShowNetworkStatus(this.model.NetworkStatus, this.model.NetworkTech);
        }

        private void SerialNoChanged(object sender, EventArgs e)
        {
            this.view.ShowSerialNo(this.model.SerialNo);
        }

        private void SimCardStatusChanged(object sender, EventArgs e)
        {
            this.view.ShowSimCardStatus(this.model.SimCardStatus);
        }

        private void NetworkStatusChanged(object sender, EventArgs e)
        {
            this.view.ShowNetworkStatus(this.model.NetworkStatus, this.model.NetworkTech);
        }
    }
}

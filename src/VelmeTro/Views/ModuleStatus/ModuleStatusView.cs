/*
 * Shows a module's serial number, SIM card status and network status in three read-only text
 * boxes; each Show method turns its input into text and hands it to FormControl.SetTextBoxValue.
 * The SIM card link shows its target as a tooltip and opens it with Desktop.Open when clicked.
 */
using System;
using System.Windows.Forms;
using VelmeTro.Model.ModuleStatus;

namespace VelmeTro.Views.ModuleStatus
{
  public partial class ModuleStatusView : UserControl, IModuleStatusView
  {
    private const string simCardLink = "https://iotcreators.com/tordetro/";
    
    public ModuleStatusView()
    {
      InitializeComponent();
      
      // This must come after InitializeComponent, which creates toolTip1 and the link label.
      toolTip1.SetToolTip(linkLabelSIMcard, simCardLink);
    }

    public void ShowSerialNo(string serialNo)
    {
      FormControl.SetTextBoxValue(tb_serialNo, serialNo);
    }

    public void ShowSimCardStatus(SimCardStatus simCardStatus)
    {
      // The enum member's name is shown as it is; a value with no named member gives null.
      string displayText = Enum.GetName(typeof(SimCardStatus), simCardStatus);
      FormControl.SetTextBoxValue(tb_simCard, displayText);
    }

    public void ShowNetworkStatus(NetworkStatus networkStatus, NetworkTech networkTech)
    {
      // Any status other than Registered or Searching keeps this default.
      string displayText = "Not Available";
      if (NetworkStatus.Registered == networkStatus)
      {
        if (NetworkTech.NB_IOT == networkTech)
          displayText = "NB-IoT";
        else if (NetworkTech.LTE_M == networkTech)
          displayText = "LTE-M";
        else
          displayText = "Registered";
      }
      else if (NetworkStatus.Searching == networkStatus)
      {
        displayText = "Searching...";
      }
      
      FormControl.SetTextBoxValue(tb_network, displayText);
      
    }

    private void linkLabelSIMcard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Change the color of the link text by setting LinkVisited
      // to true.
      linkLabelSIMcard.LinkVisited = true;
      Desktop.Open(simCardLink);
    }
  }
}

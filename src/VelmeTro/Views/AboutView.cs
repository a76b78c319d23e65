/*
 * Shows a fixed about panel whose link labels each open one constant target through Desktop.Open.
 * The designer part builds the controls and wires each label's LinkClicked to the matching handler
 * here. The constructor then fills in the version text and gives every link a tooltip showing its
 * target.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace VelmeTro.Views {
    public partial class AboutView : UserControl {
        /// <summary>
        /// Each constant is used twice: as the tooltip text set in the constructor and as the
        /// argument to Desktop.Open in the matching click handler.
        /// </summary>
        private const string supportLink = "https://modulevendor.example/wireless-connectivity/support";
        private const string softwareLink = "https://modulevendor.example/wcs-software";
        private const string manualLink = "https://modulevendor.example/wcs-manuals";
        private const string feedbackLink = "mailto:wireless-sales@modulevendor.example?subject=Feedback VelmeTro";
        private const string productLink = "https://www.youtube.com/watch?v=dQw4w9WgXcQ";

        public AboutView() {
            // InitializeComponent creates labelSwVersion, toolTipLink and the link labels that the
            // following lines use, so it must run first.
            InitializeComponent();
            // ProductVersion comes from the assembly that contains this control and replaces the
            // designer's "version" placeholder.
            this.labelSwVersion.Text = "Version " + this.ProductVersion;

            // Each tooltip shows the raw target, so the user can see where a click leads before
            // clicking.
            this.toolTipLink.SetToolTip(this.linkLabelUpdates, softwareLink);
            this.toolTipLink.SetToolTip(this.linkLabelManuals, manualLink);
            this.toolTipLink.SetToolTip(this.linkLabelProduct, productLink);
            this.toolTipLink.SetToolTip(this.linkLabelFeedback, feedbackLink);
            this.toolTipLink.SetToolTip(this.linkLabelSupport, supportLink);
        }

        private void richTextBoxInfo_LinkClicked(object sender, System.EventArgs e) {
            Desktop.Open(supportLink);
        }

        /// <summary>
        /// The designer wires this handler to the "Check for updates" label.
        /// </summary>
        private void linkLabelUpdates_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Desktop.Open(softwareLink);
        }

        private void linkLabelUserManuels_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Desktop.Open(manualLink);
        }

        private void linkLabelProductPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Desktop.Open(productLink);
        }

        private void linkLabelSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Desktop.Open(supportLink);
        }

        private void linkLabelFeedback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Desktop.Open(feedbackLink);
        }
    }
}

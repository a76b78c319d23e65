using System.Windows.Forms;

namespace VelmeTro.Views.DataConsumptionCalc
{
    /// <summary>
    /// The "Data usage estimation" tab; it holds no calculation.
    /// </summary>
    public partial class DataConsumptionCalc : UserControl
    {
        public DataConsumptionCalc()
        {
            InitializeComponent();
        }
    }
}

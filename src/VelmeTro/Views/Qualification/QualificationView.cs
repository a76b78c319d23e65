using System.Windows.Forms;

namespace VelmeTro.Views.Qualification
{
    public partial class QualificationView : UserControl, IQualificationView
    {
        public QualificationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The module number, counted from 1 (the combo box entry at index SelectedModule - 1).
        /// </summary>
        public int SelectedModule
        {
            get
            {
                return cb_module.SelectedIndex + 1;
            }
            set
            {
                cb_module.SelectedIndex = value - 1;
            }
        }
    }
}

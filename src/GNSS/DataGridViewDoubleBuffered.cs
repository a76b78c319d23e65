/*
 * A DataGridView with its protected DoubleBuffered property switched on, which reduces flicker
 * when it redraws.
 */
using System.Windows.Forms;

namespace GNSS
{
  internal class DataGridViewDoubleBuffered: DataGridView
  {
    public DataGridViewDoubleBuffered()
    {
      DoubleBuffered = true;
    }
  }
}

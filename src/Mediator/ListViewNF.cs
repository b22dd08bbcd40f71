/*
 * The pipeline list, double-buffered so that it does not flicker while it is redrawn.
 */
using System.Windows.Forms;

namespace Mediator
{
    public class ListViewNF : ListView
    {
        public ListViewNF()
        {
            DoubleBuffered = true;
        }
    }
}

using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        /// <summary>
        /// Pairs a slide shape with its spacing value, so shapes can be ordered or adjusted by it.
        /// </summary>
        public class ShapeSpacing
        {
            public Shape shape;
            public float sp;
        }

        /// <summary>
        /// Pairs a shape with a position, used by the pane and by the ribbon's AlignGroup.
        /// </summary>
        internal class Shapex
        {
            public Shape shape;
            public float x;
        }
    }
}

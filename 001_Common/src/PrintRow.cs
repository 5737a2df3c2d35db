/*
 * Describes one printed row: its height (40 by default), a brush (black by default), a line style
 * for each of the four borders, and the ordered list of PrintColumn cells it holds. The
 * constructor creates an empty list and Add appends to it, so cells keep the order in which they
 * were added.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Common
{
    /// <summary>
    /// 打印的行
    /// </summary>
    public class PrintRow
    {
        public PrintRow()
        {
            Columns = new List<PrintColumn>();
        }

        private int height = 40;
        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        private Brush brush = Brushes.Black;
        /// <summary>
        /// 颜色
        /// </summary>
        public Brush Brush
        {
            get { return brush; }
            set { brush = value; }
        }

        /// <summary>
        /// 上方线
        /// </summary>
        public LineStye TopLine { get; set; }

        /// <summary>
        /// 下方线
        /// </summary>
        public LineStye BottomLine { get; set; }

        /// <summary>
        /// 左方线
        /// </summary>
        public LineStye LeftLine { get; set; }

        /// <summary>
        /// 右方线
        /// </summary>
        public LineStye RightLine { get; set; }

        /// <summary>
        /// 列集合
        /// </summary>
        public List<PrintColumn> Columns { get; set; }

        public void Add(PrintColumn printColumn)
        {
            // Accepts null or repeated columns, and throws if Columns was set to null.
            Columns.Add(printColumn);
        }
    }
}

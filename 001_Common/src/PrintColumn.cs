using System.Drawing;

namespace Common
{
    /// <summary>
    /// 打印的列
    /// </summary>
    public class PrintColumn
    {
        /// <summary>
        /// Column width, 100 unless set.
        /// </summary>
        private int width = 100;
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Each column starts with its own 12-point font, so changing one column's Font never
        /// affects another.
        /// </summary>
        private Font font = new Font("宋体", 12);
        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// Brushes.Black is a shared system brush, so this default must not be disposed.
        /// </summary>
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
        /// Starts as an empty string rather than null, so reading Value never yields null unless a
        /// caller assigns null.
        /// </summary>
        private string valueText = "";
        /// <summary>
        /// 文本
        /// </summary>
        public string Value
        {
            get { return valueText; }
            set { valueText = value; }
        }

        /// <summary>
        /// 文本对齐方式
        /// </summary>
        public TextAlignment TextAlignment { get; set; }
    }

    //上下左右四个方向的线型
    public enum LineStye
    {
        /// <summary>
        /// None is the default value, so a new column or row draws no border lines until one is
        /// set.
        /// </summary>
        None,
        Solid,  //普通
        Bold,  //粗
        Dot  //点
    }

    /// <summary>
    /// 文本对齐方式
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// Left is 0 and therefore the default alignment when TextAlignment is never set.
        /// </summary>
        Left = 0,
        Center = 1,
        Right = 2
    }
}

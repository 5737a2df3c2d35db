/*
 * Holds the visual settings of one cell for its template: a corner radius, thickness and brush for
 * an outside and an inside frame, a background and a foreground brush, a content string, and a
 * width and height of its own. The static constructor registers all eleven properties with
 * defaults, then sets the default style key so that a style keyed by this type supplies the
 * template. The class itself reads none of these values, so they take effect only where the
 * template uses them, and renaming a property here needs the same change in the template.
 */
namespace CustomControl
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class ccSingleCell : Control
    {
        public static readonly DependencyProperty OutsideCornerRadiusProperty;
        public static readonly DependencyProperty OutsideThicknessProperty;
        public static readonly DependencyProperty OutsideBrushProperty;
        public static readonly DependencyProperty InsideCornerRadiusProperty;
        public static readonly DependencyProperty InsideThicknessProperty;
        public static readonly DependencyProperty InsideBrushProperty;
        public static readonly DependencyProperty BackgroundRowProperty;
        public static readonly DependencyProperty ForegroundRowProperty;
        public static readonly DependencyProperty ContentNoProperty;
        public static readonly DependencyProperty SCWidthProperty;
        public static readonly DependencyProperty SCHeightProperty;

        static ccSingleCell()
        {
            // A CornerRadius or Thickness built from one value sets all four corners or sides
            // alike, so the outside frame defaults to 2 on every side and the inside frame to 1.
            OutsideCornerRadiusProperty = DependencyProperty.Register("OutsideCornerRadius", typeof(CornerRadius), typeof(ccSingleCell), new UIPropertyMetadata(new CornerRadius(2.0)));
            OutsideThicknessProperty = DependencyProperty.Register("OutsideThickness", typeof(Thickness), typeof(ccSingleCell), new UIPropertyMetadata(new Thickness(2.0)));
            // Each default brush object is created once, here, and serves every instance that
            // leaves the property unset.
            OutsideBrushProperty = DependencyProperty.Register("OutsideBrush", typeof(Brush), typeof(ccSingleCell), new UIPropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.Black)));
            InsideCornerRadiusProperty = DependencyProperty.Register("InsideCornerRadius", typeof(CornerRadius), typeof(ccSingleCell), new UIPropertyMetadata(new CornerRadius(1.0)));
            InsideThicknessProperty = DependencyProperty.Register("InsideThickness", typeof(Thickness), typeof(ccSingleCell), new UIPropertyMetadata(new Thickness(1.0)));
            // FromRgb gives a fully opaque color, here with all three channels at 170;
            // BackgroundRow below defaults to the RGB values 68, 77 and 86.
            InsideBrushProperty = DependencyProperty.Register("InsideBrush", typeof(Brush), typeof(ccSingleCell), new UIPropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromRgb(170, 170, 170))));
            BackgroundRowProperty = DependencyProperty.Register("BackgroundRow", typeof(Brush), typeof(ccSingleCell), new UIPropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromRgb(68, 77, 86))));
            ForegroundRowProperty = DependencyProperty.Register("ForegroundRow", typeof(Brush), typeof(ccSingleCell), new UIPropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.White)));
            ContentNoProperty = DependencyProperty.Register("ContentNo", typeof(string), typeof(ccSingleCell), new UIPropertyMetadata(""));
            // A default value must have exactly the registered type: 100.0 and 16.0 are doubles,
            // and an integer literal here would make Register throw when the type is first used.
            SCWidthProperty = DependencyProperty.Register("SCWidth", typeof(double), typeof(ccSingleCell), new UIPropertyMetadata(100.0));
            SCHeightProperty = DependencyProperty.Register("SCHeight", typeof(double), typeof(ccSingleCell), new UIPropertyMetadata(16.0));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ccSingleCell), new FrameworkPropertyMetadata(typeof(ccSingleCell)));
        }

        public CornerRadius OutsideCornerRadius
        {
            get {
                return (CornerRadius)GetValue(OutsideCornerRadiusProperty);
            }
            set {
                SetValue(OutsideCornerRadiusProperty, value);
            }
        }

        public Thickness OutsideThickness
        {
            get {
                return (Thickness)GetValue(OutsideThicknessProperty);
            }
            set {
                SetValue(OutsideThicknessProperty, value);
            }
        }

        public Brush OutsideBrush
        {
            get {
                return (Brush)GetValue(OutsideBrushProperty);
            }
            set {
                SetValue(OutsideBrushProperty, value);
            }
        }

        public CornerRadius InsideCornerRadius
        {
            get {
                return (CornerRadius)GetValue(InsideCornerRadiusProperty);
            }
            set {
                SetValue(InsideCornerRadiusProperty, value);
            }
        }

        public Thickness InsideThickness
        {
            get {
                return (Thickness)GetValue(InsideThicknessProperty);
            }
            set {
                SetValue(InsideThicknessProperty, value);
            }
        }

        public Brush InsideBrush
        {
            get {
                return (Brush)GetValue(InsideBrushProperty);
            }
            set {
                SetValue(InsideBrushProperty, value);
            }
        }

        /// <summary>
        /// BackgroundRow and ForegroundRow accept any Brush, including gradient or image brushes,
        /// not only solid colors.
        /// </summary>
        public Brush BackgroundRow
        {
            get {
                return (Brush)GetValue(BackgroundRowProperty);
            }
            set {
                SetValue(BackgroundRowProperty, value);
            }
        }

        public Brush ForegroundRow
        {
            get {
                return (Brush)GetValue(ForegroundRowProperty);
            }
            set {
                SetValue(ForegroundRowProperty, value);
            }
        }

        /// <summary>
        /// ContentNo is plain text; if the host sets null, null is stored rather than replaced by
        /// the default.
        /// </summary>
        public string ContentNo
        {
            get {
                return (string)GetValue(ContentNoProperty);
            }
            set {
                SetValue(ContentNoProperty, value);
            }
        }

        /// <summary>
        /// SCWidth and SCHeight are separate from the inherited Width and Height, and nothing in
        /// this class links them, so setting one pair leaves the other unchanged.
        /// </summary>
        public double SCWidth
        {
            get {
                return (double)GetValue(SCWidthProperty);
            }
            set {
                SetValue(SCWidthProperty, value);
            }
        }

        public double SCHeight
        {
            get {
                return (double)GetValue(SCHeightProperty);
            }
            set {
                SetValue(SCHeightProperty, value);
            }
        }
    }
}

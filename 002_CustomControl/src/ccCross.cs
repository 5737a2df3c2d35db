/*
 * Exposes a set of dependency properties for a cross-shaped template: four star lengths for the
 * top, bottom, left and right areas, a Horizontal flag, a VerticalAlignment value and two
 * BitmapSource images. The template binds these values; the class itself adds only default values
 * and the default style key. The two image defaults are converted from project resource bitmaps
 * while the static fields initialise, so that conversion runs once per process, before the static
 * constructor body.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CustomControl.UserClass;
using CustomControl.Properties;
using System.Windows.Media.Imaging;
namespace CustomControl
{
    [TemplatePart(Name = "PART_Top", Type = typeof(RowDefinition))]
    [TemplatePart(Name = "PART_Bottom", Type = typeof(RowDefinition))]
    [TemplatePart(Name = "PART_Left", Type = typeof(ColumnDefinition))]
    [TemplatePart(Name = "PART_Right", Type = typeof(ColumnDefinition))]
    public class ccCross : Control
    {
        /// <summary>
        /// False by default; the class only stores this value, and any effect comes from the
        /// template.
        /// </summary>
        public static readonly DependencyProperty HorizontalProperty =
            DependencyProperty.Register("Horizontal", typeof(bool), typeof(ccCross),
            new UIPropertyMetadata(false));
        public bool Horizontal
        {
            get { return (bool)GetValue(HorizontalProperty); }
            set { SetValue(HorizontalProperty, value); }
        }
        /// <summary>
        /// Despite its name, this holds a VerticalAlignment rather than a bool, and it defaults to
        /// Center.
        /// </summary>
        public static readonly DependencyProperty VerticalProperty =
            DependencyProperty.Register("Vertical", typeof(VerticalAlignment), typeof(ccCross),
            new UIPropertyMetadata(VerticalAlignment.Center));
        public VerticalAlignment Vertical
        {
            get { return (VerticalAlignment)GetValue(VerticalProperty); }
            set { SetValue(VerticalProperty, value); }
        }

        /// <summary>
        /// BConverterB.BitmapToBitmapSource runs once in the static field initialiser, and the
        /// resulting BitmapSource becomes the shared default for every ccCross that does not set
        /// Across. An exception thrown there surfaces as a TypeInitializationException.
        /// </summary>
        public static readonly DependencyProperty AcrossProperty =
            DependencyProperty.Register("Across", typeof(BitmapSource), typeof(ccCross),
            new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(CustomControl.Properties.Resources.across)));
        public BitmapSource Across
        {
            get { return (BitmapSource)GetValue(AcrossProperty); }
            set { SetValue(AcrossProperty, value); }
        }

        /// <summary>
        /// Built the same way from the vertical resource bitmap, and likewise shared as the default
        /// by every instance.
        /// </summary>
        public static readonly DependencyProperty VerticalImageProperty =
             DependencyProperty.Register("VerticalImage", typeof(BitmapSource), typeof(ccCross),
             new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(CustomControl.Properties.Resources.vertical)));
        public BitmapSource VerticalImage
        {
            get { return (BitmapSource)GetValue(VerticalImageProperty); }
            set { SetValue(VerticalImageProperty, value); }
        }



        /// <summary>
        /// All four lengths default to 1*. If the template puts TopLength and BottomLength on the
        /// PART_Top and PART_Bottom rows, changing TopLength to 3* gives the top row 3/(3+1), or
        /// 75%, of the shared height.
        /// </summary>
        public static readonly DependencyProperty TopLengthProperty =
            DependencyProperty.Register("TopLength", typeof(GridLength), typeof(ccCross),
            new UIPropertyMetadata(new GridLength(1, GridUnitType.Star), null, null));
        public GridLength TopLength
        {
            get { return (GridLength)GetValue(TopLengthProperty); }
            set { SetValue(TopLengthProperty, value); }
        }

        public static readonly DependencyProperty BottomLengthProperty =
            DependencyProperty.Register("BottomLength", typeof(GridLength), typeof(ccCross),
            new UIPropertyMetadata(new GridLength(1, GridUnitType.Star), null, null));
        public GridLength BottomLength
        {
            get { return (GridLength)GetValue(BottomLengthProperty); }
            set { SetValue(BottomLengthProperty, value); }
        }



        public static readonly DependencyProperty LeftLengthProperty =
            DependencyProperty.Register("LeftLength", typeof(GridLength), typeof(ccCross),
            new UIPropertyMetadata(new GridLength(1, GridUnitType.Star), null, null));
        public GridLength LeftLength
        {
            get { return (GridLength)GetValue(LeftLengthProperty); }
            set { SetValue(LeftLengthProperty, value); }
        }


        public static readonly DependencyProperty RightLengthProperty =
            DependencyProperty.Register("RightLength", typeof(GridLength), typeof(ccCross),
            new UIPropertyMetadata(new GridLength(1, GridUnitType.Star), null, null));
        public GridLength RightLength
        {
            get { return (GridLength)GetValue(RightLengthProperty); }
            set { SetValue(RightLengthProperty, value); }
        }



        /// <summary>
        /// Static field initialisers, including the two resource conversions, run before this body,
        /// which points WPF at the theme style keyed by typeof(ccCross).
        /// </summary>
        static ccCross()
        {

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccCross), new FrameworkPropertyMetadata(typeof(ccCross)));
        }

        #region OverTemplate 부분

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            try
            {



            }
            catch
            {


            }


        }



        #endregion
    }
}

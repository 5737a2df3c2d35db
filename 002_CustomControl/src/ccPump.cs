/*
 * Defines a templated WPF pump control that keeps its state in dependency properties for the
 * template to display. When the PART_Pump grid is left-clicked, it raises ccClick with its
 * ClientHandle and IndexNo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using CustomControl.Properties;
using CustomControl.UserClass;


namespace CustomControl
{
    [TemplatePart(Name = "PART_Pump", Type = typeof(Grid))]
    public class ccPump : Control
    {
        public event OnClickEventArgs ccClick;

        /// <summary>
        /// ClientHandle and IndexNo are not used for drawing here. They are the two values passed
        /// to ccClick, read when the click happens.
        /// </summary>
        public static readonly DependencyProperty ClientHandleProperty =
                   DependencyProperty.Register("ClientHandle", typeof(int), typeof(ccPump), new UIPropertyMetadata(0));
        public static readonly DependencyProperty IndexNoProperty =
            DependencyProperty.Register("IndexNo", typeof(int), typeof(ccPump), new UIPropertyMetadata(0));
        public static readonly DependencyProperty AbsorbStateProperty =
            DependencyProperty.Register("AbsorbState", typeof(bool), typeof(ccPump), new UIPropertyMetadata(false));


        public static readonly DependencyProperty PauseProperty =
         DependencyProperty.Register("Pause", typeof(bool), typeof(ccPump), new UIPropertyMetadata(false));
        public static readonly DependencyProperty SuctionStateProperty =
         DependencyProperty.Register("SuctionState", typeof(int), typeof(ccPump), new UIPropertyMetadata(0));

        /// <summary>
        /// Static field initializers, including AcrossProperty below, run before this body even
        /// though they appear after it in the source.
        /// </summary>
        static ccPump()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccPump), new FrameworkPropertyMetadata(typeof(ccPump)));
        }
        /// <summary>
        /// The default image is built once, when the type initializes. That single BitmapSource is
        /// the shared default for every ccPump that does not set Across.
        /// </summary>
        public static readonly DependencyProperty AcrossProperty =
                 DependencyProperty.Register("Across", typeof(System.Windows.Media.Imaging.BitmapSource), typeof(ccPump), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(CustomControl.Properties.Resources.across)));

        public int ClientHandle
        {
            get { return (int)GetValue(ClientHandleProperty); }
            set { SetValue(ClientHandleProperty, value); }
        }
        public int IndexNo
        {
            get { return (int)GetValue(IndexNoProperty); }
            set { SetValue(IndexNoProperty, value); }
        }
        public bool AbsorbState
        {
            get { return (bool)GetValue(AbsorbStateProperty); }
            set { SetValue(AbsorbStateProperty, value); }

        }
        public bool Pause
        {
            get { return (bool)GetValue(PauseProperty); }
            set { SetValue(PauseProperty, value); }
        }
        public int SuctionState
        {
            get { return (int)GetValue(SuctionStateProperty); }
            set { SetValue(SuctionStateProperty, value); }
        }
        public System.Windows.Media.Imaging.BitmapSource Across
        {
            get { return (System.Windows.Media.Imaging.BitmapSource)GetValue(AcrossProperty); }
            set { SetValue(AcrossProperty, value); }
        }

        /// <summary>
        /// Set each time the template is applied. It stays null when the template has no PART_Pump,
        /// and then no click handler is attached.
        /// </summary>
        Grid gPump;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If PART_Pump is not a Grid, the failed cast is caught and the control is left
            // without a click handler.
            try
            {
                gPump = (Grid)GetTemplateChild("PART_Pump");
                if (gPump != null)
                {
                    gPump.MouseLeftButtonDown += new MouseButtonEventHandler(gPump_MouseLeftButtonDown);
                }
            }
            catch
            { }

        }
        void gPump_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With no subscribers, the click is ignored.
            if (ccClick != null)
            {
                ccClick(ClientHandle, IndexNo);
            }
        }
        public delegate void OnClickEventArgs(int ClientHanle, int Index);
    }
}

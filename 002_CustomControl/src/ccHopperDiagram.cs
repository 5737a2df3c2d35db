/*
 * Shows a hopper as three template drawings whose images come from three BitmapSource dependency
 * properties. The static constructor points the control at a style keyed by its own type. Once
 * that style's template is applied, OnApplyTemplate finds each named ImageDrawing and binds its
 * ImageSource to the matching property. After that, assigning AbsorbState, HighLevel or LowLevel
 * repaints the drawing.
 */
using CustomControl.UserClass;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CustomControl
{
    [TemplatePart(Name = "PART_Hopper", Type = typeof(System.Windows.Media.ImageDrawing))] 
    [TemplatePart(Name = "PART_HighLevel", Type = typeof(System.Windows.Media.ImageDrawing))] 
    [TemplatePart(Name = "PART_LowLevel", Type = typeof(System.Windows.Media.ImageDrawing))]
    public class ccHopperDiagram : Control
    {
        private ImageDrawing pHopper;
        private ImageDrawing pHighLevel;
        private ImageDrawing pLowLevel;

        /// <summary>
        /// Without this override the control would look up the style for Control instead, so none
        /// of the PART_ drawings would exist to be found.
        /// </summary>
        static ccHopperDiagram() {  DefaultStyleKeyProperty.OverrideMetadata(typeof(ccHopperDiagram), new FrameworkPropertyMetadata(typeof(ccHopperDiagram))); }

        /*混料斗出料口状态*/
        public static readonly DependencyProperty AbsorbStateProperty = DependencyProperty.Register("AbsorbState", typeof(BitmapSource), typeof(ccHopperDiagram), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(Properties.Resources.Mixinghopper)));
        /// <summary>
        /// The default image is converted once, when the property is registered, so every instance
        /// that never sets AbsorbState shares that one BitmapSource; HighLevel and LowLevel each
        /// likewise start from one shared Light image.
        /// </summary>
        public BitmapSource AbsorbState
        {
            get { return (BitmapSource)GetValue(AbsorbStateProperty); }
            set { SetValue(AbsorbStateProperty, value); }
        }

        /*混料斗高位*/
        public static readonly DependencyProperty HighLevelProperty = DependencyProperty.Register("HighLevel", typeof(BitmapSource), typeof(ccHopperDiagram), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(Properties.Resources.Light)));
        public BitmapSource HighLevel
        {
            get { return (BitmapSource)GetValue(HighLevelProperty); }
            set { SetValue(HighLevelProperty, value); }
        }

        /*混料斗低位*/
        public static readonly DependencyProperty LowLevelProperty = DependencyProperty.Register("LowLevel", typeof(BitmapSource), typeof(ccHopperDiagram), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(Properties.Resources.Light)));
        public BitmapSource LowLevel
        {
            get { return (BitmapSource)GetValue(LowLevelProperty); }
            set { SetValue(LowLevelProperty, value); }
        }

        /// <summary>
        /// This can run again when the template is replaced; the fields are then overwritten with
        /// the new template's drawings and bound afresh.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A part that is missing or is not an ImageDrawing is skipped, and the other parts are
            // still bound.
            try
            {
                //_PART_Hopper
                pHopper = GetTemplateChild("PART_Hopper") as ImageDrawing;
                // Source = this binds to the control itself rather than its DataContext, so the
                // path names this control's own property.
                if (pHopper != null)
                    BindingOperations.SetBinding(pHopper, ImageDrawing.ImageSourceProperty, new Binding("AbsorbState") { Source = this});

                //_PART_HighLevel
                pHighLevel = GetTemplateChild("PART_HighLevel") as ImageDrawing;
                if (pHighLevel != null)
                    BindingOperations.SetBinding(pHighLevel, ImageDrawing.ImageSourceProperty, new Binding("HighLevel") { Source = this});

                //_PART_LowLevel
                pLowLevel = GetTemplateChild("PART_LowLevel") as ImageDrawing;
                // The empty catch ends the method on any exception, so parts after the failing
                // call are left unbound without notice.
                if (pLowLevel != null)
                    BindingOperations.SetBinding(pLowLevel, ImageDrawing.ImageSourceProperty, new Binding("LowLevel") { Source = this});
            }
            catch { }
        }
    }
}

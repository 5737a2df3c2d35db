/*
 * Shows three images in a templated control, one each for the suction state, the cool pump and the
 * pause, and lets the host replace any of them by setting a BitmapSource property. The static
 * constructor registers the three properties, with defaults built from embedded bitmap resources,
 * and points the control at a style keyed by its type. When that style's template is applied,
 * OnApplyTemplate finds the named ImageDrawing parts and binds each part's ImageSource to the
 * matching property, so later property changes redraw the part with no further code.
 */
namespace CustomControl
{
    using CustomControl.UserClass;
    using CustomControl.Properties;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// The part names declared here must match the names in the template exactly, because
    /// OnApplyTemplate looks the parts up by these strings.
    /// </summary>
    [TemplatePart(Name="PART_Suction", Type=typeof(ImageDrawing)), TemplatePart(Name="PART_CoolPump", Type=typeof(ImageDrawing)), TemplatePart(Name="PART_Pause", Type=typeof(ImageDrawing))]
    public class ccPumpDiagram : Control
    {
        /// <summary>
        /// These fields hold the template parts found by the latest OnApplyTemplate call, and are
        /// replaced whenever a new template is applied.
        /// </summary>
        private ImageDrawing btnSuction;
        private ImageDrawing btnCoolPump;
        public static readonly DependencyProperty SuctionStateProperty;
        public static readonly DependencyProperty PauseProperty;
        public static readonly DependencyProperty CoolPumpProperty;
        private ImageDrawing pPause;

        static ccPumpDiagram()
        {
            // Each default image is converted once, here, so every instance that leaves the
            // property unset shares the same BitmapSource.
            SuctionStateProperty = DependencyProperty.Register("SuctionState", typeof(BitmapSource), typeof(ccPumpDiagram), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(CustomControl.Properties.Resources.SuctionStop)));
            PauseProperty = DependencyProperty.Register("Pause", typeof(BitmapSource), typeof(ccPumpDiagram), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(CustomControl.Properties.Resources.SuctionPause)));
            CoolPumpProperty = DependencyProperty.Register("CoolPump", typeof(BitmapSource), typeof(ccPumpDiagram), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(CustomControl.Properties.Resources.CoolPump)));
            // Makes WPF look up a style keyed by this type; without a matching style no template
            // is applied, and OnApplyTemplate finds no parts to bind.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ccPumpDiagram), new FrameworkPropertyMetadata(typeof(ccPumpDiagram)));
        }

        public BitmapSource SuctionState
        {
            get {
                return (BitmapSource)GetValue(SuctionStateProperty);
            }
            set {
                SetValue(SuctionStateProperty, value);
            }
        }

        public BitmapSource Pause
        {
            get {
                return (BitmapSource)GetValue(PauseProperty);
            }
            set {
                SetValue(PauseProperty, value);
            }
        }

        public BitmapSource CoolPump
        {
            get {
                return (BitmapSource)GetValue(CoolPumpProperty);
            }
            set {
                SetValue(CoolPumpProperty, value);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A part that is missing or is not an ImageDrawing is skipped, and the other parts are
            // still bound.
            try {
                // Setting Source to this control ties the drawing to this instance's property
                // rather than to any DataContext.
                this.btnSuction = base.GetTemplateChild("PART_Suction") as ImageDrawing;
                if (this.btnSuction != null)
                    BindingOperations.SetBinding(this.btnSuction, ImageDrawing.ImageSourceProperty, new Binding("SuctionState") { Source = this });
                this.btnCoolPump = base.GetTemplateChild("PART_CoolPump") as ImageDrawing;
                if (this.btnCoolPump != null)
                    BindingOperations.SetBinding(this.btnCoolPump, ImageDrawing.ImageSourceProperty, new Binding("CoolPump") { Source = this });
                this.pPause = base.GetTemplateChild("PART_Pause") as ImageDrawing;
                if (pPause != null)
                    BindingOperations.SetBinding(pPause, ImageDrawing.ImageSourceProperty, new Binding("Pause") { Source = this });
            } catch {
            }
        }
    }
}

/*
 * Shows one image whose choice depends on two boolean flags, Conveyor and ConveyorPS.
 * OnApplyTemplate binds the template's ImageDrawing part to both flags through a one-way
 * multi-binding. The BoolMultiConvertImage converter, given the parameter "Rubber", turns the pair
 * into the image source, and a change to either flag runs the converter again.
 */
namespace CustomControl
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using CustomControl.UserClass;

    [TemplatePart(Name="PART_Rubber", Type=typeof(ImageDrawing))]
    public class ccRubberScale : Control
    {
        private ImageDrawing pRubber;
        public static readonly DependencyProperty ConveyorProperty;
        public static readonly DependencyProperty ConveyorPSProperty;

        static ccRubberScale()
        {
            ConveyorProperty = DependencyProperty.Register("Conveyor", typeof(bool), typeof(ccRubberScale), new UIPropertyMetadata(false));
            ConveyorPSProperty = DependencyProperty.Register("ConveyorPS", typeof(bool), typeof(ccRubberScale), new UIPropertyMetadata(false));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ccRubberScale), new FrameworkPropertyMetadata(typeof(ccRubberScale)));
        }

        public bool Conveyor
        {
            get {
                return (bool)GetValue(ConveyorProperty);
            }
            set {
                SetValue(ConveyorProperty, value);
            }
        }

        public bool ConveyorPS
        {
            get {
                return (bool)GetValue(ConveyorPSProperty);
            }
            set {
                SetValue(ConveyorPSProperty, value);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must supply PART_Rubber as an ImageDrawing: the explicit cast throws on
            // any other type, and SetBinding throws when the target is null.
            this.pRubber = (ImageDrawing)base.GetTemplateChild("PART_Rubber");
            MultiBinding binding = new MultiBinding {
                Mode = BindingMode.OneWay
            };
            Binding conveyorBinding = new Binding("Conveyor") {
                Source = this
            };
            Binding conveyorPSBinding = new Binding("ConveyorPS") {
                Source = this
            };

            // Order matters: the converter receives the values in the order they were added,
            // Conveyor first and ConveyorPS second.
            binding.Bindings.Add(conveyorBinding);
            binding.Bindings.Add(conveyorPSBinding);
            binding.Converter = new BoolMultiConvertImage();
            // This parameter string is passed unchanged to the converter on every conversion.
            binding.ConverterParameter = "Rubber";

            BindingOperations.SetBinding(this.pRubber, ImageDrawing.ImageSourceProperty, binding);
        }
    }
}

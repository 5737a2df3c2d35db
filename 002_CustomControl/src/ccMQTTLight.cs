/*
 * Shows an indicator light whose drawing follows the boolean LightValue, built the same way as
 * ccLight. The only difference is that the converter parameter is "LightMQTT" rather than
 * "LightG", so BoolConvertImage is asked for that image set instead.
 */
using CustomControl.UserClass;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace CustomControl
{
    [TemplatePart(Name = "PART_Light", Type = typeof(System.Windows.Media.ImageDrawing))]
    public class ccMQTTLight : Control
    { 
        private ImageDrawing pLight;

        static ccMQTTLight() { DefaultStyleKeyProperty.OverrideMetadata(typeof(ccMQTTLight), new FrameworkPropertyMetadata(typeof(ccMQTTLight))); }

        /// <summary>
        /// 指示灯状态
        /// </summary>
        public static readonly DependencyProperty LightValueProperty = DependencyProperty.Register("LightValue", typeof(bool), typeof(ccMQTTLight), new UIPropertyMetadata(false));
        public bool LightValue
        {
            get { return (bool)GetValue(LightValueProperty); }
            set { SetValue(LightValueProperty, value); }
        }

        /// <summary>
        /// 应用控件模板
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // PART_Light must exist in the template as an ImageDrawing; otherwise the cast throws
            // or SetBinding receives a null target and throws.
            pLight = (ImageDrawing)GetTemplateChild("PART_Light");

            Binding pBind = new Binding("LightValue") { Source = this };
            pBind.Converter = new BoolConvertImage();
            pBind.ConverterParameter = "LightMQTT";
            BindingOperations.SetBinding(pLight, ImageDrawing.ImageSourceProperty, pBind);
        }
    } 
}

/*
 * Shows an indicator light whose drawing follows the boolean LightValue. OnApplyTemplate binds the
 * ImageSource of the template's PART_Light to LightValue through BoolConvertImage with the
 * parameter "LightG". Each change of the flag therefore passes through that converter, which
 * supplies the image.
 */
using CustomControl.UserClass;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace CustomControl
{
    [TemplatePart(Name = "PART_Light", Type = typeof(System.Windows.Media.ImageDrawing))]
    public class ccLight : Control
    {
        private ImageDrawing pLight;

        static ccLight() { DefaultStyleKeyProperty.OverrideMetadata(typeof(ccLight), new FrameworkPropertyMetadata(typeof(ccLight))); }

        /// <summary>
        /// 指示灯状态
        /// </summary>
        public static readonly DependencyProperty LightValueProperty = DependencyProperty.Register("LightValue", typeof(bool), typeof(ccLight), new UIPropertyMetadata(false));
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

            // The template must hold PART_Light as an ImageDrawing: a part of another type makes
            // this cast throw, and a missing part leaves pLight null, which SetBinding rejects
            // with an exception.
            pLight = (ImageDrawing)GetTemplateChild("PART_Light");

            Binding pBind = new Binding("LightValue") { Source = this };
            pBind.Converter = new BoolConvertImage();
            pBind.ConverterParameter = "LightG";
            BindingOperations.SetBinding(pLight, ImageDrawing.ImageSourceProperty, pBind);
        }
    }
}

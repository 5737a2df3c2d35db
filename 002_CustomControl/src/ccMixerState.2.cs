using CustomControl.Properties;
using CustomControl.UserClass;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CustomControl
{
	/// <summary>
	/// 密炼机图形状态
	/// </summary>
    [TemplatePart(Name = "PART_Mixer", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "PART_RuJiaoMen", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "PART_ShangDingShuan", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "PART_PaiLiao", Type = typeof(ImageDrawing))]

    public class ccMixerState : Control
    {
        /// <summary>
        /// The default image is converted once when the type loads and shared by every instance
        /// until one sets its own Mixer.
        /// </summary>
        public static readonly DependencyProperty MixerProperty =
                   DependencyProperty.Register("Mixer", typeof(BitmapSource), typeof(ccMixerState), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(CustomControl.Properties.Resources.BanburyMixer2)));

        public static readonly DependencyProperty RuJiaoMenProperty =
                   DependencyProperty.Register("RuJiaoMen", typeof(bool), typeof(ccMixerState), new UIPropertyMetadata(false));

        public static readonly DependencyProperty ShangDingShuanProperty =
                   DependencyProperty.Register("ShangDingShuan", typeof(bool), typeof(ccMixerState), new UIPropertyMetadata(false));

        public static readonly DependencyProperty PaiLiaoProperty =
                   DependencyProperty.Register("PaiLiao", typeof(bool), typeof(ccMixerState), new UIPropertyMetadata(false));

        /// <summary>
        /// These hold the template parts so the bindings made in OnApplyTemplate target the
        /// drawings in the current template.
        /// </summary>
        ImageDrawing pMixr;
        ImageDrawing pRuJiaoMen;
        ImageDrawing pShangDingShuan;
        ImageDrawing pPaiLiao;
        static ccMixerState() //static构造函数，只执行一次，初始化静态成员变量，静态成员方法等
        {
            // Without this override the control would take its look from the base Control style
            // and the PART_ names would not be found.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccMixerState), new FrameworkPropertyMetadata(typeof(ccMixerState)));
        }

        #region DependencyProperty
        public System.Windows.Media.Imaging.BitmapSource Mixer
        {
            get { return (System.Windows.Media.Imaging.BitmapSource)GetValue(MixerProperty); }
            set { SetValue(MixerProperty, value); }
        }

        public bool RuJiaoMen
        {
            get { return (bool)GetValue(RuJiaoMenProperty); }
            set { SetValue(RuJiaoMenProperty, value); }
        }

        public bool ShangDingShuan
        {
            get { return (bool)GetValue(ShangDingShuanProperty); }
            set { SetValue(ShangDingShuanProperty, value); }
        }

        public bool PaiLiao
        {
            get { return (bool)GetValue(PaiLiaoProperty); }
            set { SetValue(PaiLiaoProperty, value); }
        }
        #endregion
        /// <summary>
        /// 模板事件
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The cast and SetBinding expect the template to supply PART_Mixer as an ImageDrawing;
            // a missing part gives null here and SetBinding then throws, since this method has no
            // guard.
            pMixr = (ImageDrawing)GetTemplateChild("PART_Mixer");
            BindingOperations.SetBinding(pMixr, ImageDrawing.ImageSourceProperty, new Binding("Mixer") { Source = this });

            pRuJiaoMen = (ImageDrawing)GetTemplateChild("PART_RuJiaoMen");
            // Each lamp binds its bool to the drawing's image through BoolConvertImage with
            // "LightG", so all three lamps share one image pair and differ only in the property
            // they follow.
            Binding bindWS = new Binding("RuJiaoMen") { Source = this };
            bindWS.Converter = new BoolConvertImage();
            bindWS.ConverterParameter = "LightG";
            BindingOperations.SetBinding(pRuJiaoMen, ImageDrawing.ImageSourceProperty, bindWS);
            pShangDingShuan = (ImageDrawing)GetTemplateChild("PART_ShangDingShuan");
            Binding bindTB = new Binding("ShangDingShuan") { Source = this };
            bindTB.Converter = new BoolConvertImage();
            bindTB.ConverterParameter = "LightG";
            BindingOperations.SetBinding(pShangDingShuan, ImageDrawing.ImageSourceProperty, bindTB);
            pPaiLiao = (ImageDrawing)GetTemplateChild("PART_PaiLiao");
            Binding bindTMB = new Binding("PaiLiao") { Source = this };
            bindTMB.Converter = new BoolConvertImage();
            bindTMB.ConverterParameter = "LightG";
            BindingOperations.SetBinding(pPaiLiao, ImageDrawing.ImageSourceProperty, bindTMB);
        }
    }
}

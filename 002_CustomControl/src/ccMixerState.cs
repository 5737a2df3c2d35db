/*
 * Shows a mixer as a picture plus three indicator drawings. OnApplyTemplate binds the ImageSource
 * of PART_Mixer directly to the BitmapSource Mixer property. It binds PART_RuJiaoMen,
 * PART_ShangDingShuan and PART_PaiLiao to the boolean properties of the same names, each through
 * its own BoolConvertImage with parameter "LightG", as ccLight does. Setting any of these
 * properties after the template is applied updates the matching drawing.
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
    [TemplatePart(Name = "PART_Mixer", Type = typeof(System.Windows.Media.ImageDrawing))]
    [TemplatePart(Name = "PART_RuJiaoMen", Type = typeof(System.Windows.Media.ImageDrawing))]
    [TemplatePart(Name = "PART_ShangDingShuan", Type = typeof(System.Windows.Media.ImageDrawing))]
    [TemplatePart(Name = "PART_PaiLiao", Type = typeof(System.Windows.Media.ImageDrawing))]
    public class ccMixerState : Control 
    { 
        private ImageDrawing pMixr;
        private ImageDrawing pRuJiaoMen;
        private ImageDrawing pShangDingShuan;
        private ImageDrawing pPaiLiao;

        /// <summary>
        /// Ties the control to the style keyed by its type; the four parts are only found if that
        /// style's template names them.
        /// </summary>
        static ccMixerState() { DefaultStyleKeyProperty.OverrideMetadata(typeof(ccMixerState), new FrameworkPropertyMetadata(typeof(ccMixerState))); }

        /// <summary>
        /// 混炼机画面Mixer
        /// </summary>
        public static readonly DependencyProperty MixerProperty = DependencyProperty.Register("Mixer", typeof(BitmapSource), typeof(ccMixerState), new UIPropertyMetadata(BConverterB.BitmapToBitmapSource(Properties.Resources.BanburyMixer2)));
        /// <summary>
        /// The default BitmapSource is made once at registration and is shared by every instance
        /// that leaves Mixer unset.
        /// </summary>
        public BitmapSource Mixer
        {
            get { return (BitmapSource)GetValue(MixerProperty); }
            set { SetValue(MixerProperty, value); }
        }

        /// <summary>
        /// 混炼机入胶门RuJiaoMen
        /// </summary>
        public static readonly DependencyProperty RuJiaoMenProperty = DependencyProperty.Register("RuJiaoMen", typeof(bool), typeof(ccMixerState), new UIPropertyMetadata(false));
        /// <summary>
        /// Starts false, so before any value is set the drawing shows whatever BoolConvertImage
        /// returns for false.
        /// </summary>
        public bool RuJiaoMen
        {
            get { return (bool)GetValue(RuJiaoMenProperty); }
            set { SetValue(RuJiaoMenProperty, value); }
        }

        /// <summary>
        /// 混炼机上顶栓ShangDingShuan
        /// </summary>
        public static readonly DependencyProperty ShangDingShuanProperty =  DependencyProperty.Register("ShangDingShuan", typeof(bool), typeof(ccMixerState), new UIPropertyMetadata(false));
        public bool ShangDingShuan
        {
            get { return (bool)GetValue(ShangDingShuanProperty); }
            set { SetValue(ShangDingShuanProperty, value); }
        }

        /// <summary>
        /// 混炼机排料门PaiLiao
        /// </summary>
        public static readonly DependencyProperty PaiLiaoProperty = DependencyProperty.Register("PaiLiao", typeof(bool), typeof(ccMixerState), new UIPropertyMetadata(false));
        public bool PaiLiao
        {
            get { return (bool)GetValue(PaiLiaoProperty); }
            set { SetValue(PaiLiaoProperty, value); }
        }

        /// <summary>
        /// All four lookups use direct casts, so the template must contain every part as an
        /// ImageDrawing; a missing part gives a null target, SetBinding throws, and the parts after
        /// it stay unbound.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            //_ImageDrawing Mixer
            pMixr = (ImageDrawing)GetTemplateChild("PART_Mixer");
            // No converter is needed here because Mixer is already a BitmapSource, which
            // ImageSource accepts as it is.
            BindingOperations.SetBinding(pMixr, ImageDrawing.ImageSourceProperty, new Binding("Mixer") { Source = this });

            ///_ImageDrawing RuJiaoMen
            pRuJiaoMen = (ImageDrawing)GetTemplateChild("PART_RuJiaoMen");
            Binding pBindRuJiaoMen = new Binding("RuJiaoMen") { Source = this }; 
            // Each flag gets its own converter instance, but all three use the same "LightG"
            // parameter, so the three flags are mapped to images the same way.
            pBindRuJiaoMen.Converter = new BoolConvertImage();
            pBindRuJiaoMen.ConverterParameter = "LightG";
            BindingOperations.SetBinding(pRuJiaoMen, ImageDrawing.ImageSourceProperty, pBindRuJiaoMen);

            //_ImageDrawing ShangDingShuan
            pShangDingShuan = (ImageDrawing)GetTemplateChild("PART_ShangDingShuan");
            Binding bindShangDingShuan = new Binding("ShangDingShuan") { Source = this };
            bindShangDingShuan.Converter = new BoolConvertImage();
            bindShangDingShuan.ConverterParameter = "LightG";
            BindingOperations.SetBinding(pShangDingShuan, ImageDrawing.ImageSourceProperty, bindShangDingShuan);

            ////_ImageDrawing PaiLiao
            pPaiLiao = (ImageDrawing)GetTemplateChild("PART_PaiLiao");
            Binding pBindPaiLiao = new Binding("PaiLiao") { Source = this };
            pBindPaiLiao.Converter = new BoolConvertImage();
            pBindPaiLiao.ConverterParameter = "LightG";
            BindingOperations.SetBinding(pPaiLiao, ImageDrawing.ImageSourceProperty, pBindPaiLiao);
        }
    } 
}

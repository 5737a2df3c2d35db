/*
 * Presents one scale as a templated control: its dependency properties hold a scale number,
 * several display strings, on and off brushes, state flags, visibilities and star lengths for the
 * template to bind. OnApplyTemplate turns the flags into pictures. It fetches six named
 * ImageDrawing parts and binds each one's ImageSource back to this control's own properties
 * through converters, so a later change to a flag or to PorL re-runs the converter and updates the
 * image with no further code here. Three images combine a state flag with PorL in a MultiBinding,
 * and the three arrows follow one flag each. A left click on PART_GridBody raises ScaleClick
 * carrying ScaleNo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using CustomControl.UserClass;
using System.Windows.Media.Animation;
using System.Windows.Data;

namespace CustomControl
{
    [TemplatePart(Name = "PART_GridBody", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_GridMain", Type = typeof(Grid))]
    [TemplatePart(Name = "imgBlower", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "imgWeighingBucket", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "imgArrowToBucket", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "imgArrowToMiddleBucket", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "imgMiddlebucket", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "imgArrowToMixer", Type = typeof(ImageDrawing))]
    public class ccAutoScale : Control
    {
        /// <summary>
        /// The number handed to ScaleClick subscribers. It defaults to 0 and nothing here checks
        /// it, so two controls left at the default report the same number.
        /// </summary>
        public static readonly DependencyProperty ScaleNoProperty =
            DependencyProperty.Register("ScaleNo", typeof(int), typeof(ccAutoScale),
            new UIPropertyMetadata(0, null, null));
        public int ScaleNo
        {
            get { return (int)GetValue(ScaleNoProperty); }
            set { SetValue(ScaleNoProperty, value); }
        }


        /// <summary>
        /// BucketNO, MaterialNo and MaterialName default to empty strings, while the value
        /// properties further down default to "0".
        /// </summary>
        public static readonly DependencyProperty BucketNOProperty =
            DependencyProperty.Register("BucketNO", typeof(string), typeof(ccAutoScale),
            new UIPropertyMetadata("", null, null));
        public string BucketNO
        {
            get { return (string)GetValue(BucketNOProperty); }
            set { SetValue(BucketNOProperty, value); }
        }

        public static readonly DependencyProperty MaterialNoProperty =
            DependencyProperty.Register("MaterialNo", typeof(string), typeof(ccAutoScale),
            new UIPropertyMetadata("", null, null));
        public string MaterialNo
        {
            get { return (string)GetValue(MaterialNoProperty); }
            set { SetValue(MaterialNoProperty, value); }
        }


        public static readonly DependencyProperty MaterialNameProperty =
            DependencyProperty.Register("MaterialName", typeof(string), typeof(ccAutoScale),
            new UIPropertyMetadata("", null, null));
        public string MaterialName
        {
            get { return (string)GetValue(MaterialNameProperty); }
            set { SetValue(MaterialNameProperty, value); }
        }


        /// <summary>
        /// SettingValue, WeighingValue, RecordedValue and RelayWeighingValue are kept as strings.
        /// This class never parses or compares them, so any number formatting is up to whoever sets
        /// them.
        /// </summary>
        public static readonly DependencyProperty SettingValueProperty =
            DependencyProperty.Register("SettingValue", typeof(string), typeof(ccAutoScale),
            new UIPropertyMetadata("0", null, null));
        public string SettingValue
        {
            get { return (string)GetValue(SettingValueProperty); }
            set { SetValue(SettingValueProperty, value); }
        }


        public static readonly DependencyProperty WeighingValueProperty =
            DependencyProperty.Register("WeighingValue", typeof(string), typeof(ccAutoScale),
            new UIPropertyMetadata("0", null, null));
        public string WeighingValue
        {
            get { return (string)GetValue(WeighingValueProperty); }
            set { SetValue(WeighingValueProperty, value); }
        }

        public static readonly DependencyProperty RecordedValueProperty =
            DependencyProperty.Register("RecordedValue", typeof(string), typeof(ccAutoScale),
            new UIPropertyMetadata("0", null, null));
        public string RecordedValue
        {
            get { return (string)GetValue(RecordedValueProperty); }
            set { SetValue(RecordedValueProperty, value); }
        }

        public static readonly DependencyProperty RelayWeighingValueProperty =
            DependencyProperty.Register("RelayWeighingValue", typeof(string), typeof(ccAutoScale),
            new UIPropertyMetadata("0", null, null));
        public string RelayWeighingValue
        {
            get { return (string)GetValue(RelayWeighingValueProperty); }
            set { SetValue(RelayWeighingValueProperty, value); }
        }

        /// <summary>
        /// Collapsed by default, so a template element whose Visibility is bound here stays hidden
        /// and takes no layout space until a caller sets Visible.
        /// </summary>
        public static readonly DependencyProperty ShowRelayWeighingValueProperty =
            DependencyProperty.Register("ShowRelayWeighingValue", typeof(Visibility), typeof(ccAutoScale),
            new UIPropertyMetadata(Visibility.Collapsed, null, null));
        public Visibility ShowRelayWeighingValue
        {
            get { return (Visibility)GetValue(ShowRelayWeighingValueProperty); }
            set { SetValue(ShowRelayWeighingValueProperty, value); }
        }

        /// <summary>
        /// The default brush lives in the property metadata, so every ccAutoScale without its own
        /// OnBrush shares that one SolidColorBrush instance.
        /// </summary>
        public static readonly DependencyProperty OnBrushProperty =
            DependencyProperty.Register("OnBrush", typeof(Brush), typeof(ccAutoScale),
            new UIPropertyMetadata(new SolidColorBrush(Color.FromRgb(121, 242, 00)), null, null));
        public Brush OnBrush
        {
            get { return (Brush)GetValue(OnBrushProperty); }
            set { SetValue(OnBrushProperty, value); }
        }


        /// <summary>
        /// Like OnBrush, the default OffBrush is a single instance shared through the metadata by
        /// every control that does not set its own.
        /// </summary>
        public static readonly DependencyProperty OffBrushProperty =
            DependencyProperty.Register("OffBrush", typeof(Brush), typeof(ccAutoScale),
            new UIPropertyMetadata(new SolidColorBrush(Color.FromRgb(204, 204, 204)), null, null));
        public Brush OffBrush
        {
            get { return (Brush)GetValue(OffBrushProperty); }
            set { SetValue(OffBrushProperty, value); }
        }

        public static readonly DependencyProperty ValveStateProperty =
            DependencyProperty.Register("ValveState", typeof(bool), typeof(ccAutoScale),
            new UIPropertyMetadata(false, null, null));
        public bool ValveState
        {
            get { return (bool)GetValue(ValveStateProperty); }
            set { SetValue(ValveStateProperty, value); }
        }

        /// <summary>
        /// BlowerState, WeighingState and ReweighingState each feed one MultiBinding built in
        /// OnApplyTemplate; a change to any of them re-runs its converter together with the current
        /// PorL.
        /// </summary>
        public static readonly DependencyProperty BlowerStateProperty =
            DependencyProperty.Register("BlowerState", typeof(bool), typeof(ccAutoScale),
            new UIPropertyMetadata(false, null, null));
        public bool BlowerState
        {
            get { return (bool)GetValue(BlowerStateProperty); }
            set { SetValue(BlowerStateProperty, value); }
        }

        public static readonly DependencyProperty WeighingStateProperty =
            DependencyProperty.Register("WeighingState", typeof(bool), typeof(ccAutoScale),
            new UIPropertyMetadata(false, null, null));
        public bool WeighingState
        {
            get { return (bool)GetValue(WeighingStateProperty); }
            set { SetValue(WeighingStateProperty, value); }
        }

        public static readonly DependencyProperty ReweighingStateProperty =
            DependencyProperty.Register("ReweighingState", typeof(bool), typeof(ccAutoScale),
            new UIPropertyMetadata(false, null, null));
        public bool ReweighingState
        {
            get { return (bool)GetValue(ReweighingStateProperty); }
            set { SetValue(ReweighingStateProperty, value); }
        }

        /// <summary>
        /// Each arrow flag drives exactly one arrow image through a single-value binding with
        /// BoolConvertImage; all three start false.
        /// </summary>
        public static readonly DependencyProperty ArrowToBucketProperty =
            DependencyProperty.Register("ArrowToBucket", typeof(bool), typeof(ccAutoScale),
            new UIPropertyMetadata(false, null, null));
        public bool ArrowToBucket
        {
            get { return (bool)GetValue(ArrowToBucketProperty); }
            set { SetValue(ArrowToBucketProperty, value); }
        }


        public static readonly DependencyProperty ArrowToMiddleBucketProperty =
            DependencyProperty.Register("ArrowToMiddleBucket", typeof(bool), typeof(ccAutoScale),
            new UIPropertyMetadata(false, null, null));
        public bool ArrowToMiddleBucket
        {
            get { return (bool)GetValue(ArrowToMiddleBucketProperty); }
            set { SetValue(ArrowToMiddleBucketProperty, value); }
        }


        public static readonly DependencyProperty ArrowToMixerProperty =
            DependencyProperty.Register("ArrowToMixer", typeof(bool), typeof(ccAutoScale),
            new UIPropertyMetadata(false, null, null));
        public bool ArrowToMixer
        {
            get { return (bool)GetValue(ArrowToMixerProperty); }
            set { SetValue(ArrowToMixerProperty, value); }
        }


        /// <summary>
        /// MiddleScale and MiddleBlower default to Visible, so a template bound to them shows those
        /// elements unless a caller collapses them.
        /// </summary>
        public static readonly DependencyProperty MiddleScaleProperty =
            DependencyProperty.Register("MiddleScale", typeof(Visibility), typeof(ccAutoScale),
            new UIPropertyMetadata(Visibility.Visible, null, null));
        public Visibility MiddleScale
        {
            get { return (Visibility)GetValue(MiddleScaleProperty); }
            set { SetValue(MiddleScaleProperty, value); }
        }


        public static readonly DependencyProperty MiddleBlowerProperty =
            DependencyProperty.Register("MiddleBlower", typeof(Visibility), typeof(ccAutoScale),
            new UIPropertyMetadata(Visibility.Visible, null, null));
        public Visibility MiddleBlower
        {
            get { return (Visibility)GetValue(MiddleBlowerProperty); }
            set { SetValue(MiddleBlowerProperty, value); }
        }


        /// <summary>
        /// GMColumn defaults to 10 star, a proportional weight rather than a pixel width.
        /// </summary>
        public static readonly DependencyProperty GMColumnProperty =
            DependencyProperty.Register("GMColumn", typeof(GridLength), typeof(ccAutoScale),
            new UIPropertyMetadata(new GridLength(10, GridUnitType.Star), null, null));
        public GridLength GMColumn
        {
            get { return (GridLength)GetValue(GMColumnProperty); }
            set { SetValue(GMColumnProperty, value); }
        }

        /// <summary>
        /// A plain integer defaulting to 6, suitable for a Grid.RowSpan binding in the template.
        /// </summary>
        public static readonly DependencyProperty GMRowSpanProperty =
            DependencyProperty.Register("GMRowSpan", typeof(int), typeof(ccAutoScale),
            new UIPropertyMetadata(6, null, null));
        public int GMRowSpan
        {
            get { return (int)GetValue(GMRowSpanProperty); }
            set { SetValue(GMRowSpanProperty, value); }
        }


        /// <summary>
        /// With star sizing, GMRow at 1* against GMRow1 at 1.5* in the same grid splits the shared
        /// height 1/2.5 = 40% and 1.5/2.5 = 60%.
        /// </summary>
        public static readonly DependencyProperty GMRowProperty =
            DependencyProperty.Register("GMRow", typeof(GridLength), typeof(ccAutoScale),
            new UIPropertyMetadata(new GridLength(1, GridUnitType.Star), null, null));
        public GridLength GMRow
        {
            get { return (GridLength)GetValue(GMRowProperty); }
            set { SetValue(GMRowProperty, value); }
        }


        public static readonly DependencyProperty GMRow1Property =
            DependencyProperty.Register("GMRow1", typeof(GridLength), typeof(ccAutoScale),
            new UIPropertyMetadata(new GridLength(1.5, GridUnitType.Star), null, null));
        public GridLength GMRow1
        {
            get { return (GridLength)GetValue(GMRow1Property); }
            set { SetValue(GMRow1Property, value); }
        }


        /// <summary>
        /// With star sizing, GBColumn at 0* against GBColumn1 at 1* gives the first column 0/(0+1)
        /// of the shared width, i.e. none, and the second column all of it.
        /// </summary>
        public static readonly DependencyProperty GBColumnProperty =
            DependencyProperty.Register("GBColumn", typeof(GridLength), typeof(ccAutoScale),
            new UIPropertyMetadata(new GridLength(0, GridUnitType.Star), null, null));
        public GridLength GBColumn
        {
            get { return (GridLength)GetValue(GBColumnProperty); }
            set { SetValue(GBColumnProperty, value); }
        }

        public static readonly DependencyProperty GBColumn1Property =
            DependencyProperty.Register("GBColumn1", typeof(GridLength), typeof(ccAutoScale),
            new UIPropertyMetadata(new GridLength(1, GridUnitType.Star), null, null));
        public GridLength GBColumn1
        {
            get { return (GridLength)GetValue(GBColumn1Property); }
            set { SetValue(GBColumn1Property, value); }
        }


        /// <summary>
        /// PorL defaults to true and is the one input shared by all three MultiBindings, so
        /// flipping it re-evaluates the blower, weighing bucket and middle bucket images at once.
        /// </summary>
        public static readonly DependencyProperty PorLProperty =
            DependencyProperty.Register("PorL", typeof(bool), typeof(ccAutoScale),
            new UIPropertyMetadata(true, null, null));
        public bool PorL
        {
            get { return (bool)GetValue(PorLProperty); }
            set { SetValue(PorLProperty, value); }
        }

        /// <summary>
        /// The handler receives only the scale number, not the mouse event arguments.
        /// </summary>
        public delegate void ScaleClickArgs(int ScaleNo);
        public event ScaleClickArgs ScaleClick;

        /// <summary>
        /// Overriding the default style key makes WPF look up the theme style keyed by
        /// typeof(ccAutoScale), which is where the template and its named parts come from.
        /// </summary>
        static ccAutoScale()
        {

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccAutoScale), new FrameworkPropertyMetadata(typeof(ccAutoScale)));
        }

        #region OverTemplate 부분
        /// <summary>
        /// These references point into the currently applied template and are replaced on each
        /// OnApplyTemplate; the bindings are attached to these drawings, not to the control itself.
        /// </summary>
        private Grid GridBody;
        private Grid GridMain;
        private ImageDrawing BlowerImage;
        private ImageDrawing pWB;
        private ImageDrawing pTB;
        private ImageDrawing pTMB;
        private ImageDrawing pMWB;
        private ImageDrawing PTM;

        /// <summary>
        /// The six image parts are required: if one is absent, GetTemplateChild returns null,
        /// BindingOperations.SetBinding throws on the null target, and the exception propagates.
        /// Any parts after it, including the click handler, are then left unset.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            try
            {
                BlowerImage = (ImageDrawing)(this.GetTemplateChild("imgBlower"));
                // OneWay is enough because the images only display the control's state and never
                // write back to it.
                MultiBinding mImage = new MultiBinding
                {
                    Mode = BindingMode.OneWay
                };

                // Setting Source to this makes every binding read this control's own properties
                // regardless of the template's DataContext.
                Binding pLMl = new Binding("PorL")
                {
                    Source = this
                };
                Binding sBS = new Binding("BlowerState")
                {
                    Source = this
                };


                // A MultiBinding passes its values to the converter in the order they were added.
                // Here that is PorL first and BlowerState second, which is the reverse of the two
                // bucket bindings below.
                mImage.Bindings.Add(pLMl);
                mImage.Bindings.Add(sBS);
                mImage.Converter = new BoolMultiConvertImage();
                // The parameter is passed unchanged to the converter so it can tell the blower
                // image apart from the other uses.
                mImage.ConverterParameter = "Blower";
                BindingOperations.SetBinding(BlowerImage, ImageDrawing.ImageSourceProperty, mImage);


                // The weighing bucket binding pairs WeighingState with PorL.
                pWB = (ImageDrawing)(this.GetTemplateChild("imgWeighingBucket"));
                MultiBinding WBmg = new MultiBinding
                {
                    Mode = BindingMode.OneWay
                };

                Binding mWBS = new Binding("WeighingState")
                {
                    Source = this
                };
                Binding mWP = new Binding("PorL")
                {
                    Source = this
                };

                // The order here is state first and PorL second, and it must match what
                // BoolScaleConvertImage expects for the "WB" and "MWB" parameters.
                WBmg.Bindings.Add(mWBS);
                WBmg.Bindings.Add(mWP);
                // One converter type serves both buckets; only the parameter string, "WB" here and
                // "MWB" for the middle bucket, distinguishes them.
                WBmg.Converter = new BoolScaleConvertImage();
                WBmg.ConverterParameter = "WB";
                BindingOperations.SetBinding(pWB, ImageDrawing.ImageSourceProperty, WBmg);

                // A single Binding suffices for arrows because each one depends on one flag only.
                pTB = (ImageDrawing)(this.GetTemplateChild("imgArrowToBucket"));
                Binding mATB = new Binding("ArrowToBucket")
                {
                    Source = this
                };

                // Each arrow binding gets its own BoolConvertImage instance, and the parameter
                // ("imTB", "imTMB", "imTM") tells the converter which arrow it is drawing.
                mATB.Converter = new BoolConvertImage();
                mATB.ConverterParameter = "imTB";

                BindingOperations.SetBinding(pTB, ImageDrawing.ImageSourceProperty, mATB);


                pTMB = (ImageDrawing)(this.GetTemplateChild("imgArrowToMiddleBucket"));
                Binding mATMB = new Binding("ArrowToMiddleBucket")
                {
                    Source = this
                };

                mATMB.Converter = new BoolConvertImage();
                mATMB.ConverterParameter = "imTMB";

                BindingOperations.SetBinding(pTMB, ImageDrawing.ImageSourceProperty, mATMB);

                // The middle bucket uses the same MultiBinding shape as the weighing bucket, but
                // with ReweighingState as its flag.
                pMWB = (ImageDrawing)(this.GetTemplateChild("imgMiddlebucket"));
                MultiBinding MWBmg = new MultiBinding
                {
                    Mode = BindingMode.OneWay
                };

                Binding mMWBS = new Binding("ReweighingState")
                {
                    Source = this
                };
                Binding mMWP = new Binding("PorL")
                {
                    Source = this
                };

                MWBmg.Bindings.Add(mMWBS);
                MWBmg.Bindings.Add(mMWP);
                MWBmg.Converter = new BoolScaleConvertImage();
                MWBmg.ConverterParameter = "MWB";
                BindingOperations.SetBinding(pMWB, ImageDrawing.ImageSourceProperty, MWBmg);

                // The arrow to the mixer follows ArrowToMixer alone.
                PTM = (ImageDrawing)(this.GetTemplateChild("imgArrowToMixer"));
                Binding mATM = new Binding("ArrowToMixer")
                {
                    Source = this
                };

                mATM.Converter = new BoolConvertImage();
                mATM.ConverterParameter = "imTM";

                BindingOperations.SetBinding(PTM, ImageDrawing.ImageSourceProperty, mATM);


                // Unlike the image parts, PART_GridBody is optional: without it no click handler
                // is attached and ScaleClick is never raised.
                GridBody = (Grid)(this.GetTemplateChild("PART_GridBody"));
                if (GridBody != null)
                {
                    // The handler is added to the grid of the current template, so each newly
                    // applied template's grid gets its own subscription.
                    GridBody.MouseLeftButtonDown += root_MouseLeftButtonDown;
                }
            }
            catch (System.Exception)
            {


                throw;
            }

        }
        /// <summary>
        /// Reports the ScaleNo value at the moment of the click; with no subscribers nothing
        /// happens.
        /// </summary>
        private void root_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ScaleClick != null)
            {
                ScaleClick(ScaleNo);
            }
        }


        #endregion
    }

}

/*
 * Defines a templated WPF control that shows one batching scale as a set of images and reports
 * clicks by scale number. Dependency properties hold its display text, numeric strings and state
 * flags. OnApplyTemplate then binds five ImageDrawing parts of the template to those flags through
 * converters, so later property changes redraw the images with no further code. WeighingState and
 * ReweighingState are each paired with PORL in a multi-binding, and PORL also sets the drawing
 * rectangle of two arrow parts. A left click on the PART_Body grid raises ScaleClick with ScaleNo.
 */
using CustomControl.Properties;
using CustomControl.UserClass;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace CustomControl
{
	/// <summary>
	/// 配料秤
	/// </summary>
    [TemplatePart(Name = "PART_WS", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "PART_TB", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "PART_TMB", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "PART_RS", Type = typeof(ImageDrawing))]
    [TemplatePart(Name = "PART_TM", Type = typeof(ImageDrawing))]
	[TemplatePart(Name = "PART_RDFMiddleScale", Type = typeof(RowDefinition))]
    [TemplatePart(Name = "PART_Body", Type = typeof(Grid))]
    public class ccPLScale : Control
    {
		/// <summary>
		/// Raised on a left mouse press on PART_Body. It is wired only after the template is
		/// applied, and subscribers receive the current ScaleNo rather than the control itself.
		/// </summary>
		public event ScaleClickArgs ScaleClick;
		#region Properties
		public static readonly DependencyProperty TankTitleProperty =
			DependencyProperty.Register("TankTitle", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string TankTitle
		{
			get { return (string)GetValue(TankTitleProperty); }
			set { SetValue(TankTitleProperty, value); }
		}
		public static readonly DependencyProperty TankNoProperty =
			DependencyProperty.Register("TankNo", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string TankNo
		{
			get { return (string)GetValue(TankNoProperty); }
			set { SetValue(TankNoProperty, value); }
		}
		public static readonly DependencyProperty MaterialTitleProperty =
			DependencyProperty.Register("MaterialTitle", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string MaterialTitle
		{
			get { return (string)GetValue(MaterialTitleProperty); }
			set { SetValue(MaterialTitleProperty, value); }
		}
		public static readonly DependencyProperty MaterialNoProperty =
			DependencyProperty.Register("MaterialNo", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string MaterialNo
		{
			get { return (string)GetValue(MaterialNoProperty); }
			set { SetValue(MaterialNoProperty, value); }
		}
		public static readonly DependencyProperty StockTitleProperty =
			DependencyProperty.Register("StockTitle", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string StockTitle
		{
			get { return (string)GetValue(StockTitleProperty); }
			set { SetValue(StockTitleProperty, value); }
		}
		public static readonly DependencyProperty StockProperty =
			DependencyProperty.Register("Stock", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string Stock
		{
			get { return (string)GetValue(StockProperty); }
			set { SetValue(StockProperty, value); }
		}
        /// <summary>
        /// Identifies this scale to ScaleClick subscribers. The value is read when the click
        /// happens, so changing it changes what the next click reports.
        /// </summary>
        public static readonly DependencyProperty ScaleNoProperty =
            DependencyProperty.Register("ScaleNo", typeof(int), typeof(ccPLScale), new UIPropertyMetadata(0));

        public int ScaleNo
        {
            get { return (int)GetValue(ScaleNoProperty); }
            set { SetValue(ScaleNoProperty, value); }
        }
		public static readonly DependencyProperty MiddleScaleProperty =
	   DependencyProperty.Register("MiddleScale", typeof(Visibility), typeof(ccPLScale), new UIPropertyMetadata(Visibility.Visible));

		public Visibility MiddleScale
		{
			get { return (Visibility)GetValue(MiddleScaleProperty); }
			set { SetValue(MiddleScaleProperty, value); }

		}
      
        /// <summary>
        /// Paired with PORL as the first value of the multi-binding for PART_WS. A change to either
        /// one re-runs the converter.
        /// </summary>
        public static readonly DependencyProperty WeighingStateProperty =
           DependencyProperty.Register("WeighingState", typeof(bool), typeof(ccPLScale), new UIPropertyMetadata(false));

        public bool WeighingState
        {
            get { return (bool)GetValue(WeighingStateProperty); }
            set { SetValue(WeighingStateProperty, value); }
        }
        /// <summary>
        /// Plays the same role as WeighingState, but for PART_RS, and again comes first, ahead of
        /// PORL.
        /// </summary>
        public static readonly DependencyProperty ReweighingStateProperty =
           DependencyProperty.Register("ReweighingState", typeof(bool), typeof(ccPLScale), new UIPropertyMetadata(false));

        public bool ReweighingState
        {
            get { return (bool)GetValue(ReweighingStateProperty); }
            set { SetValue(ReweighingStateProperty, value); }
        }
        /// <summary>
        /// Defaults to true and feeds four bindings: the second value of both scale multi-bindings,
        /// and the Rect of PART_TMB and of PART_TM. Toggling it can therefore change both the scale
        /// images and where the two arrows are drawn.
        /// </summary>
        public static readonly DependencyProperty PORLProperty =
        DependencyProperty.Register("PORL", typeof(bool), typeof(ccPLScale), new UIPropertyMetadata(true));

        public bool PORL
        {
            get { return (bool)GetValue(PORLProperty); }
            set { SetValue(PORLProperty, value); }
        }
        /// <summary>
        /// Each of the three arrow flags drives one ImageDrawing through BoolConvertImage:
        /// ArrowToBucket drives PART_TB, ArrowToMiddleBucket drives PART_TMB and ArrowToMixer
        /// drives PART_TM. The converter tells them apart by the parameters TB, TMB and TM.
        /// </summary>
        public static readonly DependencyProperty ArrowToBucketProperty =
        DependencyProperty.Register("ArrowToBucket", typeof(bool), typeof(ccPLScale), new UIPropertyMetadata(false));

        public bool ArrowToBucket
        {
            get { return (bool)GetValue(ArrowToBucketProperty); }
            set { SetValue(ArrowToBucketProperty, value); }
        }
        public static readonly DependencyProperty ArrowToMiddleBucketProperty =
        DependencyProperty.Register("ArrowToMiddleBucket", typeof(bool), typeof(ccPLScale), new UIPropertyMetadata(false));

        public bool ArrowToMiddleBucket
        {
            get { return (bool)GetValue(ArrowToMiddleBucketProperty); }
            set { SetValue(ArrowToMiddleBucketProperty, value); }

        }
        public static readonly DependencyProperty ArrowToMixerProperty =
        DependencyProperty.Register("ArrowToMixer", typeof(bool), typeof(ccPLScale), new UIPropertyMetadata(false));

        public bool ArrowToMixer
        {
            get { return (bool)GetValue(ArrowToMixerProperty); }
            set { SetValue(ArrowToMixerProperty, value); }

        }
        public static readonly DependencyProperty MiddleScaleTableProperty =
        DependencyProperty.Register("MiddleScaleTable", typeof(bool), typeof(ccPLScale), new UIPropertyMetadata(false));

        public bool MiddleScaleTable
        {
            get { return (bool)GetValue(MiddleScaleTableProperty); }
            set { SetValue(MiddleScaleTableProperty, value); }
        }

		public static readonly DependencyProperty LableWeighingProperty =
			DependencyProperty.Register("LableWeighing", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string LableWeighing
		{
			get { return (string)GetValue(LableWeighingProperty); }
			set { SetValue(LableWeighingProperty, value); }
		}

		public static readonly DependencyProperty LableSettingProperty =
			DependencyProperty.Register("LableSetting", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string LableSetting
		{
			get { return (string)GetValue(LableSettingProperty); }
			set { SetValue(LableSettingProperty, value); }
		}

		/// <summary>
		/// The value properties are strings, so the control shows whatever text the caller supplies
		/// with no numeric parsing. They default to "0", while the label properties default to
		/// empty.
		/// </summary>
		public static readonly DependencyProperty SettingValueProperty =
			DependencyProperty.Register("SettingValue", typeof(string), typeof(ccPLScale), new UIPropertyMetadata("0"));

		public string SettingValue
		{
			get { return (string)GetValue(SettingValueProperty); }
			set { SetValue(SettingValueProperty, value); }
		}

		public static readonly DependencyProperty WeighingValueProperty =
			DependencyProperty.Register("WeighingValue", typeof(string), typeof(ccPLScale), new UIPropertyMetadata("0"));

		public string WeighingValue
		{
			get { return (string)GetValue(WeighingValueProperty); }
			set { SetValue(WeighingValueProperty, value); }
		}

		public static readonly DependencyProperty LableRecordedProperty =
			DependencyProperty.Register("LableRecorded", typeof(string), typeof(ccPLScale), new UIPropertyMetadata(""));

		public string LableRecorded
		{
			get { return (string)GetValue(LableRecordedProperty); }
			set { SetValue(LableRecordedProperty, value); }
		}

		public static readonly DependencyProperty RecordedValueProperty =
			DependencyProperty.Register("RecordedValue", typeof(string), typeof(ccPLScale), new UIPropertyMetadata("0"));

		public string RecordedValue
		{
			get { return (string)GetValue(RecordedValueProperty); }
			set { SetValue(RecordedValueProperty, value); }
		}

		public static readonly DependencyProperty RelayWeighingValueProperty =
		   DependencyProperty.Register("RelayWeighingValue", typeof(string), typeof(ccPLScale), new UIPropertyMetadata("0"));

		public string RelayWeighingValue
		{
			get { return (string)GetValue(RelayWeighingValueProperty); }
			set { SetValue(RelayWeighingValueProperty, value); }
		}

		/// <summary>
		/// Collapsed by default, so the relay weighing value stays hidden until a caller sets it to
		/// Visible.
		/// </summary>
		public static readonly DependencyProperty ShowRelayWeighingValueProperty =
		  DependencyProperty.Register("ShowRelayWeighingValue", typeof(Visibility), typeof(ccPLScale), new UIPropertyMetadata(Visibility.Collapsed));

		public Visibility ShowRelayWeighingValue
		{
			get { return (Visibility)GetValue(ShowRelayWeighingValueProperty); }
			set { SetValue(ShowRelayWeighingValueProperty, value); }
		}

		/// <summary>
		/// The defaults are written as 100.0 and 200.0 because a dependency property's default must
		/// match its registered type exactly. An int literal here would make registration throw
		/// when the type initializes.
		/// </summary>
		public static readonly DependencyProperty SCWidthProperty =
		  DependencyProperty.Register("SCWidth", typeof(double), typeof(ccPLScale), new UIPropertyMetadata(100.0));

		public double SCWidth
		{
			get { return (double)GetValue(SCWidthProperty); }
			set { SetValue(SCWidthProperty, value); }

		}
		public static readonly DependencyProperty SCHeightProperty =
		 DependencyProperty.Register("SCHeight", typeof(double), typeof(ccPLScale), new UIPropertyMetadata(200.0));

		public double SCHeight
		{
			get { return (double)GetValue(SCHeightProperty); }
			set { SetValue(SCHeightProperty, value); }
		}
		#endregion
		/// <summary>
		/// Points DefaultStyleKey at this type so WPF looks up the style keyed by ccPLScale.
		/// Without it the control would take Control's style, and the PART_ lookups in
		/// OnApplyTemplate would find nothing.
		/// </summary>
		static ccPLScale() //static构造函数，只执行一次，初始化静态成员变量，静态成员方法等
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccPLScale), new FrameworkPropertyMetadata(typeof(ccPLScale)));
        }

        /// <summary>
        /// These template parts are fetched in OnApplyTemplate. They stay null until a template is
        /// applied and are replaced each time it is reapplied.
        /// </summary>
        ImageDrawing pWS;
        ImageDrawing pTB;
        ImageDrawing pTMB;
        ImageDrawing pRS;
        ImageDrawing pTM;

        Grid pBody;
        /// <summary>
        /// 模板事件
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If a part is missing, its cast yields null and the next SetBinding throws; a part of
            // the wrong type throws in its cast. Either way the catch ends setup at that point, so
            // parts later in this sequence stay unwired, including the PART_Body click handler.
            try
            {
            pWS = (ImageDrawing)GetTemplateChild("PART_WS");
            // OneWay because the image is derived from the flags and never written back. The
            // bindings are added as WeighingState and then PORL, which is the order the converter
            // receives them in its values array.
            MultiBinding bindWS = new MultiBinding() { Mode = BindingMode.OneWay };
            // Source = this makes each binding read this control's own properties, whatever the
            // DataContext is.
            Binding bWS = new Binding("WeighingState") { Source = this };
            Binding bPL = new Binding("PORL") { Source = this };
            
            bindWS.Bindings.Add(bWS);
            bindWS.Bindings.Add(bPL);
            bindWS.Converter = new BoolScaleConvertImage();
            // The parameter W selects the weighing case of the shared converter; PART_RS uses the
            // same converter type with R.
            bindWS.ConverterParameter = "W";
            BindingOperations.SetBinding(pWS, ImageDrawing.ImageSourceProperty, bindWS);
            
            pTB = (ImageDrawing)GetTemplateChild("PART_TB");
            Binding bindTB = new Binding("ArrowToBucket") { Source = this };
            bindTB.Converter = new BoolConvertImage();
            bindTB.ConverterParameter = "TB";
            BindingOperations.SetBinding(pTB, ImageDrawing.ImageSourceProperty, bindTB);
            pTMB = (ImageDrawing)GetTemplateChild("PART_TMB");
            Binding bindTMB = new Binding("ArrowToMiddleBucket") { Source = this };
            bindTMB.Converter = new BoolConvertImage();
            bindTMB.ConverterParameter = "TMB";
			BindingOperations.SetBinding(pTMB, ImageDrawing.ImageSourceProperty, bindTMB);
			#region 动画
			// This second binding on the same PART_TMB drawing targets RectProperty instead of
			// ImageSourceProperty. PORL therefore sets the arrow's position and size, while
			// ArrowToMiddleBucket picks its image.
			Binding bPlRect = new Binding("PORL") { Source = this };
			bPlRect.Converter = new BoolConvertRect();
			bPlRect.ConverterParameter = "PLTMB";
			BindingOperations.SetBinding(pTMB, ImageDrawing.RectProperty, bPlRect);
			#endregion
			pRS = (ImageDrawing)GetTemplateChild("PART_RS");
            MultiBinding bindRS = new MultiBinding() { Mode = BindingMode.OneWay };
            Binding bRS = new Binding("ReweighingState") { Source = this };
            Binding bPL1 = new Binding("PORL") { Source = this };
            
            bindRS.Bindings.Add(bRS);
            bindRS.Bindings.Add(bPL1);
            bindRS.Converter = new BoolScaleConvertImage();
            bindRS.ConverterParameter = "R";
            BindingOperations.SetBinding(pRS, ImageDrawing.ImageSourceProperty, bindRS);
            
            pTM = (ImageDrawing)GetTemplateChild("PART_TM");
            Binding bindTM = new Binding("ArrowToMixer") { Source = this };
            bindTM.Converter = new BoolConvertImage();
            bindTM.ConverterParameter = "TM";
			BindingOperations.SetBinding(pTM, ImageDrawing.ImageSourceProperty, bindTM);
			#region 动画
			// Same pattern as PART_TMB: PORL sets the Rect of PART_TM, here with parameter PLTM.
			Binding bPlTM = new Binding("PORL") { Source = this };
			bPlTM.Converter = new BoolConvertRect();
			bPlTM.ConverterParameter = "PLTM";
			BindingOperations.SetBinding(pTM, ImageDrawing.RectProperty, bPlTM);
			#endregion
			// Only this part is null-checked, so a template without PART_Body simply never raises
			// ScaleClick.
			pBody = (Grid)GetTemplateChild("PART_Body");
			if (pBody!=null)
			pBody.MouseLeftButtonDown += new MouseButtonEventHandler(pBody_MouseLeftButtonDown);
            }
            catch
            { }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            try
            {
            }
            catch
            {
            }
        }
        /// <summary>
        /// 鼠标左键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pBody_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With no subscribers, a click does nothing.
            if (ScaleClick != null)
            {
                ScaleClick(this.ScaleNo);
            }
        }
        /// <summary>
        /// Subscribers get only the scale number, with no sender or mouse data.
        /// </summary>
        public delegate void ScaleClickArgs(int ScaleNo);
    }
}
